/*
 * Carries a deleted AdvancementInfo as a mediator notification; the constructor stores the value
 * it is given unchanged.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mediator;

namespace CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications
{
    public class AdvancementDeletedNotification : INotification
    {
	public AdvancementInfo Advancement { get; set; }

	public AdvancementDeletedNotification(AdvancementInfo advancement)
	{
	    Advancement = advancement;
	}
    }
}
