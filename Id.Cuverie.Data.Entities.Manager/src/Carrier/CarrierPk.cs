/*
 * Single-code key for transp rows. Its predicate matches CODTRA_TR against the inherited Code.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Carrier
{
    public class CarrierPk : AbstractCodePk<transp>
    {
        public override Expression<Func<transp, bool>> ToPredicate()
        {
            return x => x.CODTRA_TR.Equals(this.Code);
        }
    }
}
