/*
 * Data-access manager for pregcru rows, whose key is NUMENR_XX, or 0 for a null entity.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

public class VineyardGroupingManager : AbstractManager<pregcru, uint>, IVineyardGroupingManager
{
    public override uint GetKey(pregcru? obj) => obj?.NUMENR_XX ?? 0;
}
