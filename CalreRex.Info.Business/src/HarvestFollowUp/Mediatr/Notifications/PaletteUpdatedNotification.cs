/*
 * Carries a palette's state before and after an update as one notification; the parameterless
 * constructor leaves both properties null until set.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mediator;

namespace CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications
{
    public class PaletteUpdatedNotification : INotification
    {
	public PaletteInfo OldPalette { get; set; }
	public PaletteInfo NewPalette { get; set; }

	public PaletteUpdatedNotification()
	{
	}

	public PaletteUpdatedNotification(PaletteInfo old, PaletteInfo newPalette)
	{
	    OldPalette = old;
	    NewPalette = newPalette;
	}
    }
}
