using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit le modèle de requête pour la lecture des bons d'apports.
/// </summary>
public class FindBillsModel
{
    /// <summary>
    /// Récupère ou définit la valeur des critères de recherche des bons d'apports.
    /// </summary>
    [JsonPropertyName("filtres")]
    public FindBillsFilters? Filters { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur des options d'extraction pour la recherche de bons d'apports.
    /// </summary>
    [JsonPropertyName("options")]
    public FindBillsOptions? Options { get; set; }
}
