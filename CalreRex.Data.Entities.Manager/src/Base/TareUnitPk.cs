/*
 * Key for punites rows: ToPredicate builds an expression tree matching CODUNI_UC against the
 * inherited Code.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class TareUnitPk : AbstractCodePk<punites>
{
    public override Expression<Func<punites, bool>> ToPredicate()
    {
        return x => x.CODUNI_UC.Equals(Code);
    }
}
