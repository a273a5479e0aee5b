/*
 * Key for pcommun rows: ToPredicate builds an expression tree matching CODCOM_CO against the
 * inherited Code.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class TownPk : AbstractCodePk<pcommun>
{
    public override Expression<Func<pcommun, bool>> ToPredicate()
    {
        return x => x.CODCOM_CO.Equals(Code);
    }
}
