/*
 * Acts as a key for papxrec rows, matching CODREC_RA against the inherited Code as an expression
 * tree.
 */
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Deliveries;


public class DeliveryReception : AbstractCodePk<papxrec>
{
    public override Expression<Func<papxrec, bool>> ToPredicate()
    {
        return x => x.CODREC_RA.Equals(Code);
    }
}
