using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Facturation.Deposit;

/// <summary>
/// A remittance is identified by its identifier.
/// </summary>
public class DepositPk : AbstractIdentifierPk<prement>
{
    public override Expression<Func<prement, bool>> ToPredicate()
    {
        return x => x.IDTREM_RE.Equals(Identifier);
    }
}
