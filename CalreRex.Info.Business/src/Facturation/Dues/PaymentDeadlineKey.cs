/*
 * Business key for a pechrem record that converts its Identifier into a PaymentDeadlinePk.
 */
using CalreRex.Data.Entities.Manager.Facturation.Dues;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Facturation.Dues;

public class PaymentDeadlineKey : AbstractIdentifierBusinessKey<pechrem>
{
    public override IPrimaryKey<pechrem> ToPrimaryKey()
    {
        // Only Identifier is carried over, so the primary key holds no company.
        return new PaymentDeadlinePk {Identifier = Identifier};
    }
}
