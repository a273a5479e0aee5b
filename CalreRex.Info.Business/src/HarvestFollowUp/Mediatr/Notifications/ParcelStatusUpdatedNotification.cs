/*
 * Carries an updated ParcelStatusInfo as a mediator notification; the constructor stores the
 * status it is given unchanged.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mediator;

namespace CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications
{
	public class ParcelStatusUpdatedNotification : INotification
	{
		public ParcelStatusInfo Status { get; set; }

		public ParcelStatusUpdatedNotification(ParcelStatusInfo status)
		{
			Status = status;
		}
	}
}
