/*
 * One requested transfer from a palette; kilos are decimal and crates are UInt32, so the crate
 * count cannot be negative.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteTransferDefinition {

    [JsonPropertyName("identifiantPalette")]
    public String? PaletteIdentifier { get; set; }
    [JsonPropertyName("kilos")]
    public Decimal Kilos { get; set; }
    [JsonPropertyName("caisses")]
    public UInt32 Crates { get; set; }

}
