/*
 * Key for pregion rows: ToPredicate builds an expression tree matching CODREG_RE against the
 * inherited Code.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class RegionPk : AbstractCodePk<pregion>
{
    public override Expression<Func<pregion, bool>> ToPredicate()
    {
        return x => x.CODREG_RE.Equals(Code);
    }
}
