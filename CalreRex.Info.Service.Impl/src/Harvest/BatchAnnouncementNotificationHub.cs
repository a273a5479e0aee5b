/*
 * Hands the calling SignalR connection's id, with the target user, balance and center values, to
 * the batch announcement worker's registration, using a data layer taken from the connection
 * context.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Harvest.BatchAnnouncement;
using CalreRex.Info.Model.Harvest;
using Id.Service.Signalr.Support;
using Microsoft.AspNetCore.SignalR;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Harvest;

public class BatchAnnouncementNotificationHub : Hub
{
    public async Task Activate(string targetUser, string balanceId, string center)
    {
        var helper = new HubContextHelper(this.Context);
        using (IDalApports dal = helper.GetDal<IDalApports>("DalApportsWrapper"))
        {
            _ = helper.GetUserLogin().UserId;
            var client = new BatchAnnouncementWorker(dal, null);
            // Awaited inside the using block, so the data layer stays open until registration
            // finishes.
            await client.Register(targetUser, balanceId, center, Context.ConnectionId);
        }
    }
}
