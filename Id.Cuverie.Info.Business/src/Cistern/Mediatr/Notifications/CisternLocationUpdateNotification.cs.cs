/*
 * Carries the submitted cistern tracking data from the publisher to the handlers of the
 * location-updated event.
 */
using Id.Common.Mediator;
using Id.Cuverie.Model.Cistern;

namespace Id.Cuverie.Info.Business.Cistern.Mediatr.Notifications;

public class CisternLocationUpdatedNotification : INotification
{
	public CisternTrackingSubmitInfo CisternTracking { get; set; }

	public CisternLocationUpdatedNotification(CisternTrackingSubmitInfo cisternTracking)
	{
		CisternTracking = cisternTracking;
	}
}
