/*
 * Matches a papxemt row whose CODEMT_EA column equals the inherited Code, as an expression tree.
 */
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Deliveries;

public class DeliveryTransmissionPk : AbstractCodePk<papxemt>
{
    public override Expression<Func<papxemt, bool>> ToPredicate()
    {
        return x => x.CODEMT_EA.Equals(Code);
    }
}
