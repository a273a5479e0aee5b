/*
 * Pairs a palette with its new weighing; PaletteWeighingWorker.CreateWeighing publishes it after
 * both are stored, using values mapped back from the saved rows.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mediator;

namespace CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications
{
    public class PaletteWeighingNotification : INotification
    {
	public PaletteInfo Palette { get; set; }

	public PaletteWeighingInfo WeighingInformations { get; set; }

	public PaletteWeighingNotification()
	{
	}

	public PaletteWeighingNotification(PaletteInfo palette, PaletteWeighingInfo weight)
	{
	    Palette = palette;
	    WeighingInformations = weight;
	}
    }
}
