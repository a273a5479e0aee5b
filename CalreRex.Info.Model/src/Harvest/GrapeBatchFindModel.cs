using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit le modèle de requête pour la lecture des lots d'apports.
/// </summary>
public class GrapeBatchFindModel
{
    /// <summary>
    /// Récupère ou définit la valeur des critères de recherche des lots.
    /// </summary>
    [JsonPropertyName("filtre")]
    public GrapeBatchFilter? Filter { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur des options d'extraction pour la recherche des lots.
    /// </summary>
    [JsonPropertyName("options")]
    public GrapeBatchOptions? Options { get; set; }
}
