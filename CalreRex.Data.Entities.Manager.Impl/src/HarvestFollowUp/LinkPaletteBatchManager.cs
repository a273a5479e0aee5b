/*
 * Gives the shared AbstractManager base the uint key of a pmculpa record: NUMENR_XX, or 0 when the
 * record is null.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

public class LinkPaletteBatchManager : AbstractManager<pmculpa, uint>, ILinkPaletteBatchManager
{
    public override uint GetKey(pmculpa? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
}
