/*
 * Key of a pcentre row, whose predicate matches CODCEN_CN against the inherited Code.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Entities;

public class CenterPk : AbstractCodePk<pcentre>
{
    public override Expression<Func<pcentre, bool>> ToPredicate()
    {
        return x => x.CODCEN_CN.Equals(Code);
    }
}
