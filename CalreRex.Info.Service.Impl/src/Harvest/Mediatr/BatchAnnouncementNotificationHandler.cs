/*
 * Binds batch announcement notifications to their SignalR hub and a RabbitMQ queue by specialising
 * a generic dispatcher; the base receives the queue name and publisher, and this class supplies
 * the notifier.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Harvest.BatchAnnouncement;
using CalreRex.Info.Service.Impl.Harvest.Signalr;
using Id.Common.Info.Business.Service.Notifications;
using Id.Service.RabbitMq.Base;
using Microsoft.AspNetCore.SignalR;

namespace CalreRex.Info.Service.Impl.Harvest.Mediatr;

public class BatchAnnouncementNotificationHandler : AbstractNotificationDispatcher<BatchAnnouncementNotification, BatchAnnouncementNotificationHub, IDalApports>
{
    /// <summary>
    /// The dal and hub used here are inherited from the base dispatcher, not declared in this
    /// class.
    /// </summary>
    protected override INotifier<BatchAnnouncementNotification> CreateNotifier()
    {
        return new BatchAnnouncementNotifier(dal, hub);
    }

    private const string QueueName = "BatchAnnouncementNotificationQueue";

    public BatchAnnouncementNotificationHandler(IDalApports dal, IHubContext<BatchAnnouncementNotificationHub> hub, IRabbitMqPublisher publisher) : base(dal, hub, publisher, QueueName)
    {
    }
}
