using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Expeditions;

/// <summary>
/// Lignes d'enlèvement visées : année, centre et critères de lignes.
/// </summary>
public class ExpeditionFilter
{
    [JsonPropertyName("annee")]
    public string Year { get; set; }

    [JsonPropertyName("centre")]
    public string Center { get; set; }

    [JsonPropertyName("criteres")]
    public IList<ExpeditionLineCriteria> Criteria { get; set; }
}
