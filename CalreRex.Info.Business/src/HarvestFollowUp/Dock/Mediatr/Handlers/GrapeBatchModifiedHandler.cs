/*
 * Adds a batch-modification entry to the action history whenever a grape-batch-modified
 * notification is published, using an ActionHistoryHelper built on the injected data access.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Harvest.Mediatr;
using Id.Common.Mediator;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock.Mediatr.Handlers
{
    public class GrapeBatchModifiedHandler :
        INotificationHandler<GrapeBatchModifiedNotification>
    {
        private readonly IDalApports dal;

        public GrapeBatchModifiedHandler(IDalApports dal)
        {
            this.dal = dal;
        }

        public async Task Handle(GrapeBatchModifiedNotification notification, CancellationToken cancellationToken = default)
        {
            var helper = new ActionHistoryHelper(dal);
            // Only NewBatch is passed to the helper, so the entry is built from the batch's state
            // after the change.
            await helper.AddBatchModification(notification.NewBatch);
        }
    }
}
