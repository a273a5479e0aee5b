using Id.Cuverie.Data.Entities.Manager.Inventory;
using Id.Cuverie.Data.Entities.Manager.Impl.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Inventory;

/// <summary>
/// Implementation du manager <see cref="IInventoryNotificationModelManager"/>.
/// </summary>
public class InventoryNotificationModelManager
    : AbstractFusionReportManager
    , IInventoryNotificationModelManager
{
    /// <inheritdoc />
    public InventoryNotificationModelManager() : base("NOTINV")
    {
    }
}
