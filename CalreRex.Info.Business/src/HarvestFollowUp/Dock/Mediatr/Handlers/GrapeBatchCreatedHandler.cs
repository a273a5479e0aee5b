/*
 * Adds a batch-creation entry to the action history whenever a grape-batch-created notification is
 * published, using an ActionHistoryHelper built on the injected data access.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Harvest.Mediatr;
using Id.Common.Mediator;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock.Mediatr.Handlers
{
    public class GrapeBatchCreatedHandler :
        INotificationHandler<GrapeBatchCreatedNotification>
    {
        private readonly IDalApports dal;

        public GrapeBatchCreatedHandler(IDalApports dal)
        {
            this.dal = dal;
        }

        public async Task Handle(GrapeBatchCreatedNotification notification, CancellationToken cancellationToken = default)
        {
            // A new helper is built for each notification and shares only the injected dal.
            var helper = new ActionHistoryHelper(dal);
            await helper.AddBatchCreation(notification.Batch);
        }
    }
}
