/*
 * Key for prespon rows: ToPredicate builds an expression tree matching CODRSP_RP against the
 * inherited Code.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class ResponsiblePk : AbstractCodePk<prespon>
{
    public override Expression<Func<prespon, bool>> ToPredicate()
    {
        return x => x.CODRSP_RP.Equals(Code);
    }
}
