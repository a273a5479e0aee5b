/*
 * Request to transfer palettes from one center to another; the transfer list and each of its
 * entries may be null.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PalettesTransferModel {

    [JsonPropertyName("centreOrigine")]
    public String? OriginCenter { get; set; }

    [JsonPropertyName("centreDestination")]
    public String? DestinationCenter { get; set; }

    [JsonPropertyName("transferts")]
    public IList<PaletteTransferDefinition?>? Transfers { get; set; }

}
