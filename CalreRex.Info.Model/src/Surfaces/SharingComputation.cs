using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Surfaces;

/// <summary>
/// Share of a sharing mode: a ratio (dividend / divider) or a percentage.
/// </summary>
public class SharingComputation
{
    [JsonPropertyName("dividende")]
    public int Dividend { get; set; }

    [JsonPropertyName("diviseur")]
    public int Divider { get; set; }

    [JsonPropertyName("pourcentage")]
    public double Percentage { get; set; }
}
