/*
 * Key with a fixed code: it passes NOTINV to the FusionReportManagerPk base and takes no
 * arguments.
 */
namespace Id.Cuverie.Data.Entities.Manager.Inventory;

using Id.Cuverie.Data.Entities.Manager.Base;

public class InventoryNotificationModelPk : FusionReportManagerPk
{
  public InventoryNotificationModelPk() : base("NOTINV")
  {
  }
}
