/*
 * Manager for pbanque records on AbstractManager that supplies the key mapping and a default sort
 * order.
 */
using CalreRex.Data.Entities.Manager.Facturation.Payment;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation.Payment;

public class BankManager : AbstractManager<pbanque, uint>, IBankManager
{
    public override uint GetKey(pbanque? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    protected override string GetDefaultOrder()
    {
        // Rows sort by ORDRES_XX, and CODBNQ_BQ breaks ties among equal ORDRES_XX values.
        return $"it.{PbanqueFields.ORDRES_XX}, it.{PbanqueFields.CODBNQ_BQ}";
    }
}
