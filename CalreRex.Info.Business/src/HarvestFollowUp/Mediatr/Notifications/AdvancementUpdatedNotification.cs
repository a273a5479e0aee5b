/*
 * Carries an updated AdvancementInfo together with its state before the update, so handlers can
 * compare the two; both values are stored as passed.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mediator;

namespace CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications
{
    public class AdvancementUpdatedNotification : INotification
    {
	public AdvancementInfo Advancement { get; set; }
	public AdvancementInfo PreviousAdvancement { get; set; }

	public AdvancementUpdatedNotification(AdvancementInfo advancement, AdvancementInfo previousAdvancement)
	{
	    Advancement = advancement;
	    PreviousAdvancement = previousAdvancement;
	}
    }
}
