/*
 * Matches a papximp row whose IDENTI_PP column equals the inherited Identifier, as an expression
 * tree.
 */
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Deliveries;

public class ImportedDeliveryPk : AbstractIdentifierPk<papximp>
{
    public override Expression<Func<papximp, bool>> ToPredicate()
    {
        return x => x.IDENTI_PP.Equals(Identifier);
    }
}
