/*
 * Single-code key for famcru rows. Its predicate matches CODFCR_FC against the inherited Code.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class VineyardFamilyPk : AbstractCodePk<famcru>
    {
        public override Expression<Func<famcru, bool>> ToPredicate()
        {
            return x => x.CODFCR_FC.Equals(this.Code);
        }
    }
}
