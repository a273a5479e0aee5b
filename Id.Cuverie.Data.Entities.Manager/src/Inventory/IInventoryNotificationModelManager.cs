using Id.Cuverie.Data.Entities.Manager.Base;

namespace Id.Cuverie.Data.Entities.Manager.Inventory
{
    /// <summary>
    /// Manager contract for the report models (modeta rows) of one kind.
    /// </summary>
    public interface IInventoryNotificationModelManager : IFusionReportManager
    {
    }
}
