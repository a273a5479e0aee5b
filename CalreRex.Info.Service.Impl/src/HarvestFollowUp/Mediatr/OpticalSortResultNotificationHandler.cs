/*
 * Ties optical sort result notifications to the generic notification dispatcher. It supplies the
 * DAL, the SignalR hub context, the RabbitMQ publisher and the queue name, and it delegates
 * delivery to an OpticalSortResultNotifier.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.HarvestFollowUp.Dock.OpticalSort;
using CalreRex.Info.Service.Impl.HarvestFollowUp.Signalr;
using Id.Common.Info.Business.Service.Notifications;
using Id.Service.RabbitMq.Base;
using Microsoft.AspNetCore.SignalR;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp.Mediatr;

/// <summary>
/// Gère les demandes de résultat de tri optique
/// </summary>
public class OpticalSortResultNotificationHandler: AbstractNotificationDispatcher<OpticalSortResultNotification, OpticalSortNotificationHub, IDalApports>
{
    private const string QueueName = "OpticalSortNotificationQueue";

    public OpticalSortResultNotificationHandler(IDalApports dal, IHubContext<OpticalSortNotificationHub> hub, IRabbitMqPublisher publisher) : base(dal, hub, publisher, QueueName)
    {
    }

    /// <summary>
    /// Builds a new notifier from the dal and hub members inherited from the base dispatcher.
    /// </summary>
    protected override INotifier<OpticalSortResultNotification> CreateNotifier()
    {
        return new OpticalSortResultNotifier(dal, hub);
    }
}
