/*
 * Carries a created PaletteInfo as a mediator notification; the parameterless constructor leaves
 * Palette null until it is set.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mediator;

namespace CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications
{
    public class PaletteCreatedNotification : INotification
    {
	public PaletteInfo Palette { get; set; }

	public PaletteCreatedNotification()
	{
	}

	public PaletteCreatedNotification(PaletteInfo palette)
	{
	    Palette = palette;
	}
    }
}
