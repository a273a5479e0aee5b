/*
 * Selects a papxrpt row by comparing its CODREC_RA column with the inherited Code inside an
 * expression tree.
 */
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Deliveries;

public class CorrespondenceDeliveryReceptionPk : AbstractCodePk<papxrpt>
{
    public override Expression<Func<papxrpt, bool>> ToPredicate()
    {
        return x => x.CODREC_RA.Equals(Code);
    }
}
