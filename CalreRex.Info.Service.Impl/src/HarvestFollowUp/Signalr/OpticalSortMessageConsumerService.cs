/*
 * Consumes OpticalSortResultNotification messages from the RabbitMQ queue named by QueueName and
 * passes each one to an OpticalSortResultNotifier, which gets a data access wrapper for the
 * message's tenant and the SignalR hub context. Errors while notifying are logged, and the message
 * is still reported as processed.
 */
using System;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Info.Business.HarvestFollowUp.Dock.OpticalSort;
using BriroDor.Base;
using Id.Service.RabbitMq.Base;
using Id.Service.RabbitMq.Service;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Options;
using NLog;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp.Signalr;

public class OpticalSortMessageConsumerService : AbstractRabbitMqConsumerService<OpticalSortResultNotification>
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private const string QueueName = "OpticalSortNotificationQueue";

    private readonly IHubContext<OpticalSortNotificationHub> hub;
    public OpticalSortMessageConsumerService(IOptions<RabbitMqOptions> rabbitMqSettings, IHubContext<OpticalSortNotificationHub> hub) : base(
        QueueName, rabbitMqSettings)
    {
        this.hub = hub;
    }

    protected override async Task<bool> ProcessMessageAsync(RabbitMqMessage<OpticalSortResultNotification> message)
    {
        // The wrapper is built for message.Tenant for each message and disposed when the method
        // returns, after Send has been awaited.
        using var dal = ManagerFactory.GetDalWrapper<IDalApports>("DalApportsWrapper", message.Tenant);

        try
        {
            OpticalSortResultNotifier notifier = new(dal, hub);

            await notifier.Send(message.Message);
        }
        catch (Exception e)
        {
            Logger.Error(e, "Error with optical sort notification");
        }

        // true is returned on both the success path and the error path.
        return true;
    }
}
