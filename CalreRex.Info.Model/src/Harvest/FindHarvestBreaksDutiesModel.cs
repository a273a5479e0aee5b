using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit le modèle de requête pour la lecture des droits par produits.
/// </summary>
public class FindHarvestBreaksDutiesModel
{
    /// <summary>
    /// Récupère ou définit la valeur des critères de filtrage.
    /// </summary>
    [JsonPropertyName("filtre")]
    public DutiesFilter? Filter { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur de l'éventuel regroupement des droits selon le critère choisi dans l'empreinte apport.
    /// </summary>
    [JsonPropertyName("ruptures")]
    public string[]? Breaks { get; set; }
}
