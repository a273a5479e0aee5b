/*
 * Data-access manager for pvehicu rows, keyed by NUMENR_XX and listed by ORDRES_XX, then
 * CODVEH_VH, by default.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

public class VehicleManager : AbstractManager<pvehicu, uint>, IVehicleManager
{
    public override uint GetKey(pvehicu? obj) => obj?.NUMENR_XX ?? 0;

    protected override string GetDefaultOrder()
    {
        return "it.ORDRES_XX, it.CODVEH_VH";
    }
}
