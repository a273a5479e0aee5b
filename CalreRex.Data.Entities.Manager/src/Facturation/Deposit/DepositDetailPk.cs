using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Facturation.Deposit;

/// <summary>
/// A remittance line is identified by its identifier.
/// </summary>
public class DepositDetailPk : AbstractIdentifierPk<premdet>
{
    public override Expression<Func<premdet, bool>> ToPredicate()
    {
        return x => x.IDTRDE_RD.Equals(Identifier);
    }
}
