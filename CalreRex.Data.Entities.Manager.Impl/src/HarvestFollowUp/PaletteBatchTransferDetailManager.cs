/*
 * Keys ppaltrd records for the generic AbstractManager by their NUMENR_XX value, using 0 when the
 * record is null.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;
public class PaletteBatchTransferDetailManager : AbstractManager<ppaltrd, uint>, IPaletteBatchTransferDetailManager
{
    public override uint GetKey(ppaltrd? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
}
