/*
 * Gives the shared AbstractManager base the uint key of a pdrdcue record: NUMENR_XX, or 0 when the
 * record is null.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

public class DataAccessRightManager : AbstractManager<pdrdcue, uint>, IDataAccessRightManager
{
    public override uint GetKey(pdrdcue? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
}
