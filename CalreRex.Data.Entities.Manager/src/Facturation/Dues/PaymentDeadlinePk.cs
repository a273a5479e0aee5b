using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Facturation.Dues;

/// <summary>
/// A payment deadline is identified by its identifier.
/// </summary>
public class PaymentDeadlinePk : AbstractIdentifierPk<pechrem>
{
    public override Expression<Func<pechrem, bool>> ToPredicate()
    {
        return x => x.IDTECR_ER.Equals(Identifier);
    }
}
