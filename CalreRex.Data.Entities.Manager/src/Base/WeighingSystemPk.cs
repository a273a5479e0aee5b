/*
 * Key for pspoids rows: ToPredicate builds an expression tree matching CODSPD_SP against the
 * inherited Code.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class WeighingSystemPk : AbstractCodePk<pspoids>
{
    public override Expression<Func<pspoids, bool>> ToPredicate()
    {
        return x => x.CODSPD_SP.Equals(Code);
    }
}
