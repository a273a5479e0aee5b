/*
 * Identifies a created expedition by four string keys, year, center, type and number, in the JSON
 * shape callers receive.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Expeditions;

/// <summary>
/// Clé d'un enlèvement créé.
/// </summary>
public class ExpeditionHeader
{
    [JsonPropertyName("annee")]
    public string Year { get; set; }

    [JsonPropertyName("centre")]
    public string Center { get; set; }

    [JsonPropertyName("type")]
    public string Type { get; set; }

    [JsonPropertyName("numero")]
    public string Number { get; set; }
}
