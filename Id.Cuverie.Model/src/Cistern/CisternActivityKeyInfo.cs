/*
 * English property names map onto French JSON keys, so renaming a property keeps the wire format,
 * but changing a JsonPropertyName breaks it.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternActivityKeyInfo
{
    [JsonPropertyName("codeChauffeur")]
    public string Driver { get; set; }

    [JsonPropertyName("codePlan")]
    public string ShippingPlan { get; set; }

    [JsonPropertyName("codeTiers")]
    public string Third { get; set; }

    [JsonPropertyName("codeEvent")]
    public string EventCode { get; set; }

    /// <summary>
    /// Date and hour stay as separate strings, and nothing here combines or checks them.
    /// </summary>
    [JsonPropertyName("date")]
    public string Date { get; set; }

    [JsonPropertyName("heure")]
    public string Hour { get; set; }
}
