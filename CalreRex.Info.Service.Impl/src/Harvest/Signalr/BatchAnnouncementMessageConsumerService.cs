/*
 * Consumes batch announcement notifications from the RabbitMQ queue named below and forwards each
 * one to SignalR clients. For every message it opens a data access wrapper for the message's
 * tenant and passes it, with the hub context, to a BatchAnnouncementNotifier.
 */
namespace CalreRex.Info.Service.Impl.Harvest.Signalr;

using CalreRex.Data.Entities;
using CalreRex.Info.Business.Harvest.BatchAnnouncement;
using BriroDor.Base;
using Id.Service.RabbitMq.Base;
using Id.Service.RabbitMq.Service;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Options;
using NLog;

public class BatchAnnouncementMessageConsumerService : AbstractRabbitMqConsumerService<BatchAnnouncementNotification>
{
    private const string QueueName = "BatchAnnouncementNotificationQueue";

    private readonly IHubContext<BatchAnnouncementNotificationHub> hub;
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    public BatchAnnouncementMessageConsumerService(
        IOptions<RabbitMqOptions> rabbitMqSettings,
        IHubContext<BatchAnnouncementNotificationHub> hub)
        : base(QueueName, rabbitMqSettings)
    {
        this.hub = hub;
    }

    protected override async Task<bool> ProcessMessageAsync(RabbitMqMessage<BatchAnnouncementNotification> message)
    {
        // The wrapper is resolved per message from message.Tenant and disposed by the using block
        // once sending has finished or failed.
        using (var dal = ManagerFactory.GetDalWrapper<IDalApports>("DalApportsWrapper", message.Tenant))
        {
            try
            {
                var notifier = new BatchAnnouncementNotifier(dal, this.hub);
                await notifier.Send(message.Message);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error with batch announcement notification");
            }

            // Returns true whether sending succeeded or threw, because failures are logged and
            // never rethrown.
            return true;
        }
    }
}
