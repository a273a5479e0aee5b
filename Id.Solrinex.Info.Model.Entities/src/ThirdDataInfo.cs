/*
 * Holds one configurable data value keyed by DataCode. The value can be carried as a number, a
 * code or text, each in its own property.
 */
using System.Text.Json.Serialization;

namespace Id.Solrinex.Info.Model.Entities;

public class ThirdDataInfo
{
    [JsonPropertyName("donnee")]
    public string DataCode { get; set; }
    [JsonPropertyName("valeurNumerique")]
    public double? NumericValue { get; set; }
    [JsonPropertyName("valeurCode")]
    public string CodeValue { get; set; }
    [JsonPropertyName("valeurTexte")]
    public string TextValue { get; set; }
}
