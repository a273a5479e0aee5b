/*
 * Key for pcepage rows: ToPredicate builds an expression tree matching CODCEP_CE against the
 * inherited Code.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class GrapeVarietyPk : AbstractCodePk<pcepage>
{
    public override Expression<Func<pcepage, bool>> ToPredicate()
    {
        return x => x.CODCEP_CE.Equals(Code);
    }
}
