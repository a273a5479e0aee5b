using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit les options d'extraction d'une recherche de lot.
/// </summary>
public class GrapeBatchOptions
{
    /// <summary>
    /// Récupère ou définit la valeur indiquant que les lignes de détails doivent être intégrées à la récupération des données.
    /// </summary>
    [JsonPropertyName("details")]
    public bool WithDetails { get; set; }
}
