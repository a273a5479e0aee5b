/*
 * Matches a prglene row whose CODRGL_RL column equals the inherited Code, as a LINQ expression
 * tree rather than a compiled delegate.
 */
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Commitments;

public class CommitmentRulePk : AbstractCodePk<prglene>
{
    public override Expression<Func<prglene, bool>> ToPredicate()
    {
        return x => x.CODRGL_RL.Equals(Code);
    }
}
