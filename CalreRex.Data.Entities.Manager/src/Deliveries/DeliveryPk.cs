/*
 * Matches a papport row whose IDENTI_PP column equals the inherited Identifier, as an expression
 * tree.
 */
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Deliveries;

public class DeliveryPk : AbstractIdentifierPk<papport>
{
    public override Expression<Func<papport, bool>> ToPredicate()
    {
        return x => x.IDENTI_PP.Equals(Identifier);
    }
}
