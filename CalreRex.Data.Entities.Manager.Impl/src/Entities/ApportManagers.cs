/*
 * Data managers for pmbatie and pbascul rows with no queries of their own; each reads its uint key
 * from NUMENR_XX and returns 0 for a null row.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
    public class ThirdModificationManager : AbstractManager<pmbatie, uint>, IThirdModificationManager
    {
        public override uint GetKey(pmbatie obj) => obj?.NUMENR_XX ?? 0;
    }

    public class WeighingMachineManager : AbstractManager<pbascul, uint>, IWeighingMachineManager
    {
        public override uint GetKey(pbascul obj) => obj?.NUMENR_XX ?? 0;
    }
}
