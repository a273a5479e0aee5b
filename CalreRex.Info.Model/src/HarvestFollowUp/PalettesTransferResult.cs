/*
 * Outcome of a transfer between two required centers; Transfers starts empty and is filled by
 * adding to the collection.
 */
namespace CalreRex.Info.Model.HarvestFollowUp;

public class PalettesTransferResult {

    public required String OriginCenter { get; init; }
    public required String DestinationCenter { get; init; }
    public IList<PaletteTransfer> Transfers { get; } = new List<PaletteTransfer>();

}
