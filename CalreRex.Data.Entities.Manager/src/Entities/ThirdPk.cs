/*
 * Matches a ptiersp row whose CODTIE_TI column equals the inherited Code, as an expression tree.
 */
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Entities;

public class ThirdPk : AbstractCodePk<ptiersp>
{
    public override Expression<Func<ptiersp, bool>> ToPredicate()
    {
        return x => x.CODTIE_TI.Equals(Code);
    }
}
