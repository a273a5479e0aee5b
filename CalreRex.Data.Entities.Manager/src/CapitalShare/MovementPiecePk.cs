/*
 * Key for pmcsent rows: ToPredicate builds an expression tree comparing IDTMCS_ME with the
 * inherited Identifier value.
 */
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.CapitalShare;

public class MovementPiecePk : AbstractIdentifierPk<pmcsent>
{
    public override Expression<Func<pmcsent, bool>> ToPredicate()
    {
        return x => x.IDTMCS_ME.Equals(Identifier);
    }
}
