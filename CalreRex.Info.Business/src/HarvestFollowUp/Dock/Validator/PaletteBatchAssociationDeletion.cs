/*
 * Holds a palette and a grape batch identifier together as one immutable value.
 */
using CalreRex.Info.Model.HarvestFollowUp;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock.Validator;

internal class PaletteBatchAssociationDeletion
{
	public required PaletteInfo Palette { get; init; }

	/// <summary>
	/// Unlike Palette this is not required, so it stays default if unset.
	/// </summary>
	public GrapeBatchIdentifier Batch { get; init; }
}
