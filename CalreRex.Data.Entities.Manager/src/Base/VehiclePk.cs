/*
 * Key for pvehicu rows: ToPredicate builds an expression tree matching CODVEH_VH against the
 * inherited Code.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class VehiclePk : AbstractCodePk<pvehicu>
{
    public override Expression<Func<pvehicu, bool>> ToPredicate()
    {
        return x => x.CODVEH_VH.Equals(Code);
    }
}
