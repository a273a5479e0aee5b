/*
 * Mediator message carrying the updated inventory header. InventoryUpdatedHandler receives it.
 */
using Id.Cuverie.Model.Inventory;

namespace Id.Cuverie.Info.Business.Inventory.Mediatr.Notifications
{
    public class InventoryUpdatedNotification: Id.Common.Mediator.INotification
    {
        public InventoryHeaderInfo InventoryHeader { get; set; }
        public InventoryUpdatedNotification(InventoryHeaderInfo inventoryHeader)
        {
            this.InventoryHeader = inventoryHeader;
        }
    }
}
