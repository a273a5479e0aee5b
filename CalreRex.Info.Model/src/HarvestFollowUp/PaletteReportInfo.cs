/*
 * Totals for a set of palettes: a decimal weight, crate and palette counts, and an array of break
 * values.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteReportInfo {

    [JsonPropertyName("poids")]
    public Decimal Weight { get; set; }

    [JsonPropertyName("caisses")]
    public int Crates { get; set; }

    [JsonPropertyName("palettes")]
    public int Count { get; set; }

    [JsonPropertyName("ruptures")]
    public String?[] Breaks { get; set; }

}
