/*
 * Key for pregcru rows: ToPredicate builds an expression tree comparing CODRGC_RC with the
 * inherited Code value.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Base;

public class VineyardGroupingPk : AbstractCodePk<pregcru>
{
    public override Expression<Func<pregcru, bool>> ToPredicate()
    {
        return x => x.CODRGC_RC.Equals(Code);
    }
}
