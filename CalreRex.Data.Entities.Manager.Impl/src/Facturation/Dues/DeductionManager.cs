/*
 * Manager for pdetret records on AbstractManager, adding only the mapping of a record to its key.
 */
using CalreRex.Data.Entities.Manager.Facturation.Dues;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation.Dues;

public class DeductionManager : AbstractManager<pdetret, uint>, IDeductionManager
{
    public override uint GetKey(pdetret? obj)
    {
        // A null record maps to key 0.
        return obj?.NUMENR_XX ?? 0;
    }
}
