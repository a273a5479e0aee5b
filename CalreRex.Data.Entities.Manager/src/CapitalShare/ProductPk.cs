/*
 * Key for pprocso rows: ToPredicate builds an expression tree comparing CODPCS_PC with the
 * inherited Code value.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.CapitalShare;

public class ProductPk : AbstractCodePk<pprocso>
{
    public override Expression<Func<pprocso, bool>> ToPredicate()
    {
        return x => x.CODPCS_PC.Equals(Code);
    }
}
