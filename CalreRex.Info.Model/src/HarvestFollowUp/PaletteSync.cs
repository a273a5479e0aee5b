/*
 * One palette change for synchronization: its identifier, the change timestamp and the palette
 * header. Without an identifier, the header's external code names the palette.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteSync {

    [JsonPropertyName("identifiant")]
    public String? PaletteIdentifier { get; set; }

    [JsonPropertyName("horodatage")]
    public DateTime Timestamp { get; set; }

    [JsonPropertyName("palette")]
    public PaletteHeaderInfo? Palette { get; set; }

}
