/*
 * Key for ptransp rows: ToPredicate builds an expression tree matching CODTRS_TS against the
 * inherited Code.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class CarrierPk : AbstractCodePk<ptransp>
{
    public override Expression<Func<ptransp, bool>> ToPredicate()
    {
        return x => x.CODTRS_TS.Equals(Code);
    }
}
