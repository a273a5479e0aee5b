using System.ComponentModel;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit les critères de filtrage pour l'exécution d'un contrôle de saisie des données pesées.
/// </summary>
public class DutiesFilter
{
    /// <summary>
    /// Récupère ou définit la valeur de l'année de récolte.
    /// </summary>
    [JsonPropertyName("annee")]
    public virtual string? Year { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur pour l'intégration des apports de type "partage" (true) ou non (false, défaut).
    /// </summary>
    [JsonPropertyName("partage")]
    [DefaultValue(false)]
    public virtual bool WithSharing { get; set; } = false;
    
    /// <summary>
    /// Récupère ou définit la valeur à utiliser pour restreindre les résultats à une société indiquée.
    /// </summary>
    [JsonPropertyName("societe")]
    public virtual string? Company { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur du niveau de calcul "NIVEAU" (produit 0/1 famille (défaut)).
    /// </summary>
    [JsonPropertyName("niveau")]
    [DefaultValue(TrackLevelType.Family)]
    [Description("0: by product, 1: by family (default)")]
    public virtual TrackLevelType TrackLevel { get; set; } = TrackLevelType.Family;
    
    /// <summary>
    /// Récupère ou définit la valeur de la collection des livreurs ciblés par le traitement
    /// </summary>
    [JsonPropertyName("livreurs")]
    public virtual IList<string>? Harvesters { get; set; }
}
