/*
 * Moves quantities from several palettes into one destination batch, each palette identifier
 * mapped to a decimal quantity.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class TransferModel {

    [JsonPropertyName("lotDestination")]
    public String? DestinationBatch { get; set; }

    [JsonPropertyName("palettes")]
    public IDictionary<String, Decimal> PalettesQuantities { get; set; }

}
