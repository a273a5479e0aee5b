/*
 * Handles an inventory-updated notification by passing its header to an InventoryNotifierFacade.
 * Only headers with status Sent lead to messages.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Inventory.Communication;
using Id.Cuverie.Info.Business.Inventory.Mediatr.Notifications;
using Id.Common.Mediator;
using Id.Service.WebApiCore.Hosting;

namespace Id.Cuverie.Info.Business.Inventory.Mediatr.Handlers
{
    public class InventoryUpdatedHandler : INotificationHandler<InventoryUpdatedNotification>
    {
        private IDalCuverie dal;
        private QueuedHostedService queueService;
        public InventoryUpdatedHandler(IDalCuverie dal, QueuedHostedService queueService)
        {
            this.dal = dal;
            this.queueService = queueService;
        }
        public async Task Handle(InventoryUpdatedNotification notification, CancellationToken cancellationToken)
        {
            // A new facade is built for each notification, so the notification models are loaded
            // again every time.
            var notifier = new InventoryNotifierFacade(dal, queueService);
            await notifier.OnInventorySent(notification.InventoryHeader);
        }
    }
}
