using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// One row of an entitlement summary, by grower, sharing mode or product, depending on the filter
/// level. Every key is nullable, because rows grouped at the family level or by breaks may leave
/// product, grower or sharing fields empty. HarvesterSituation and SharingSituation share a type,
/// but the "situationPartage" JSON name shows the second one is the sharing figures. The surfaces
/// are doubles, so their sums may carry rounding error.
/// </summary>
public class HarvestDutiesInfo
{
    /// <summary>
    /// Récupère ou définit la valeur du code du livreur.
    /// </summary>
    [JsonPropertyName("livreur")]
    public virtual string? Harvester { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du type de la ligne.
    /// </summary>
    [JsonPropertyName("type")]
    public virtual string? LineTpe { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du mode d'exploitation de la ligne.
    /// </summary>
    [JsonPropertyName("modeExploitation")]
    public virtual string? SharingMode { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du tiers de partage de la ligne.
    /// </summary>
    [JsonPropertyName("tiersPartage")]
    public virtual string? SharingThird { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur des ruptures appliquées selon les paramétrages du traitement.
    /// </summary>
    [JsonPropertyName("ruptures")]
    public virtual string[]? Breaks { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur de la famille de produit de la ligne.
    /// </summary>
    [JsonPropertyName("famille")]
    public virtual string? ProductFamily { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du produit de la ligne.
    /// </summary>
    [JsonPropertyName("produit")]
    public virtual string? Product { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du classement de la ligne.
    /// </summary>
    [JsonPropertyName("classement")]
    public virtual string? Ranking { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la situation par livreur/partage.
    /// </summary>
    [JsonPropertyName("situation")]
    public virtual HarvestSituationInfo? HarvesterSituation { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la situation par livreur/partage.
    /// </summary>
    [JsonPropertyName("situationPartage")]
    public virtual HarvestSituationInfo? SharingSituation { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur de la surface totale livrée par ligne.
    /// </summary>
    [JsonPropertyName("surfaceTotale")]
    public virtual double TotalSurface { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la surface exploitée par ligne.
    /// </summary>
    [JsonPropertyName("surfaceExploitee")]
    public virtual double WorkedSurface { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la surface corrigée par ligne.
    /// </summary>
    [JsonPropertyName("surfaceCorrigee")]
    public virtual double PartialSurface { get; set; }
}
