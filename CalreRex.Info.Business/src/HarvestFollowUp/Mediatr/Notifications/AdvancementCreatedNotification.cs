/*
 * Carries a newly created AdvancementInfo as a mediator notification; the constructor stores the
 * value it is given unchanged.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mediator;

namespace CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications
{
    public class AdvancementCreatedNotification : INotification
    {
	public AdvancementInfo Advancement { get; set; }

	public AdvancementCreatedNotification(AdvancementInfo advancement)
	{
	    Advancement = advancement;
	}
    }
}
