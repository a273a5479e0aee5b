/*
 * Manager for pmodreg records on AbstractManager that supplies the key mapping and a default sort
 * order.
 */
using CalreRex.Data.Entities.Manager.Facturation.Payment;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation.Payment;

public class PaymentMethodManager : AbstractManager<pmodreg, uint>, IPaymentMethodManager
{
    public override uint GetKey(pmodreg? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    protected override string GetDefaultOrder()
    {
        // Rows sort by ORDRES_XX, and CODMRG_MR breaks ties among rows with equal ORDRES_XX
        // values.
        return $"it.{PmodregFields.ORDRES_XX}, it.{PmodregFields.CODMRG_MR}";
    }
}
