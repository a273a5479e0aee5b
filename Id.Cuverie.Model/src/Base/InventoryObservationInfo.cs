/*
 * Inventory observation entry with only the members of its tabled-info base.
 */
namespace Id.Cuverie.Model.Base
{
    public class InventoryObservationInfo : AbstractTabledInfo
    {

    }
}
