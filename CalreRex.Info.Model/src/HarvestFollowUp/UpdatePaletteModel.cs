/*
 * Request body carrying the header of the one palette to update.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class UpdatePaletteModel {

    [JsonPropertyName("palette")]
    public PaletteHeaderInfo? Palette { get; set; }

}
