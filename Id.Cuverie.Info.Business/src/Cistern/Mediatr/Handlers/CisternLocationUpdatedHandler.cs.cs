/*
 * Reacts to a cistern location update by building a CisternNotifierFacade from the injected data
 * access and queue service and passing it the notification's tracking data.
 */
using Id.Common.Mediator;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Cistern.Communication;
using Id.Cuverie.Info.Business.Cistern.Mediatr.Notifications;
using Id.Service.WebApiCore.Hosting;

namespace Id.Cuverie.Info.Business.Cistern.Mediatr.Handlers;

public class CisternLocationUpdatedHandler : INotificationHandler<CisternLocationUpdatedNotification>
{
	private IDalCuverie dal;
	private QueuedHostedService queueService;

	public CisternLocationUpdatedHandler(IDalCuverie dal, QueuedHostedService queueService)
	{
		this.dal = dal;
		this.queueService = queueService;
	}

	public async Task Handle(CisternLocationUpdatedNotification notification, CancellationToken cancellationToken)
	{
		// A new facade is built for each notification, so no notifier state is kept between
		// updates.
		var notifier = new CisternNotifierFacade(dal, queueService);
		await notifier.OnCisternArriving(notification.CisternTracking);
	}
}
