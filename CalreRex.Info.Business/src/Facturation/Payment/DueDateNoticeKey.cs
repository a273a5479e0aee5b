/*
 * Business key for premdet rows that turns its identifier into a DepositDetailPk holding that same
 * identifier.
 */
using CalreRex.Data.Entities.Manager.Facturation.Deposit;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Facturation.Payment;

public class DueDateNoticeKey : AbstractIdentifierBusinessKey<premdet>
{
    public override IPrimaryKey<premdet> ToPrimaryKey()
    {
        return new DepositDetailPk
        {
            Identifier = Identifier
        };
    }
}
