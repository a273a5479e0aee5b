/*
 * Binds pmcueta parcel status records to the generic manager, keyed by NUMENR_XX, returning 0 for
 * a null object.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

public class ParcelStatusManager: AbstractManager<pmcueta, uint>, IParcelStatusManager
{
    public override uint GetKey(pmcueta obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
}
