/*
 * Builds the primary key for an inventory observation entry, carrying over only its Code value.
 */
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Inventory;

public class InventoryObservationKey : AbstractTabledKey
{
    public override IPrimaryKey<tabled> ToPrimaryKey()
    {
        return new InventoryObservationPk()
        {
            Code = Code
        };
    }
}
