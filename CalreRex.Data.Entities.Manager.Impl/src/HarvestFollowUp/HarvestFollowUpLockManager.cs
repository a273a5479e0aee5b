/*
 * Gives the shared AbstractManager base the uint key of a pmcublq record, which is NUMENR_XX, or 0
 * when the record is null.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

public class HarvestFollowUpLockManager : AbstractManager<pmcublq, uint>, IHarvestFollowUpLockManager
{
    public override uint GetKey(pmcublq? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
}
