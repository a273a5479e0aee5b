/*
 * Key for pmcsdet rows: ToPredicate builds an expression tree comparing IDTMCD_MD with the
 * inherited Identifier value.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.CapitalShare;

public class MovementPk : AbstractIdentifierPk<pmcsdet>
{
    public override Expression<Func<pmcsdet, bool>> ToPredicate()
    {
        return x => x.IDTMCD_MD.Equals(Identifier);
    }
}
