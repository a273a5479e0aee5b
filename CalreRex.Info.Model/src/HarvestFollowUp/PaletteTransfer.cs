/*
 * Immutable description of one palette transfer. The compiler requires every required init
 * property to be set at construction; only the destination identifier may be left out.
 */
namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteTransfer {

    public required String OriginPaletteIdentifier { get; init; }
    public String? DestinationPaletteIdentifier { get; init; }
    public required PaletteTransferKind Kind { get; init; }
    public required Decimal Kilos { get; init; }
    public required UInt32 Crates { get; init; }

}
