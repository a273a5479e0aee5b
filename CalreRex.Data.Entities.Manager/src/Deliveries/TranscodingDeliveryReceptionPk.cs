/*
 * Matches a papxrcd row whose CODREC_RA column equals the inherited Code, as an expression tree.
 */
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Deliveries;

public class TranscodingDeliveryReceptionPk : AbstractCodePk<papxrcd>
{
    public override Expression<Func<papxrcd, bool>> ToPredicate()
    {
        return x => x.CODREC_RA.Equals(Code);
    }
}
