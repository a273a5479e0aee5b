/*
 * Keys ppallot records for the generic AbstractManager by their NUMENR_XX value, using 0 when the
 * record is null.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;
public class PaletteBatchAssignmentManager : AbstractManager<ppallot, uint>, IPaletteBatchAssignmentManager
{
    public override uint GetKey(ppallot? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
}
