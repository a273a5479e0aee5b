/*
 * Manager for prdtdoc records on AbstractManager, whose only own logic maps a record to its
 * NUMENR_XX key.
 */
using CalreRex.Data.Entities.Manager.Facturation.Deposit;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation.Deposit;

public class DepositDetailDocumentManager : AbstractManager<prdtdoc, uint>, IDepositDetailDocumentManager
{
    public override uint GetKey(prdtdoc? obj)
    {
        // A null record maps to key 0.
        return obj?.NUMENR_XX ?? 0;
    }
}
