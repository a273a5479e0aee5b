/*
 * Key for pmodcso rows: ToPredicate builds an expression tree matching CODMOD_MC against the
 * inherited Code.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.CapitalShare;

public class ModelPk : AbstractCodePk<pmodcso>
{
    public override Expression<Func<pmodcso, bool>> ToPredicate()
    {
        return x => x.CODMOD_MC.Equals(Code);
    }
}
