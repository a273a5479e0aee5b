/*
 * Single-code key for cru rows. Its predicate matches CODCRU_CR against the inherited Code.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class VineyardPk : AbstractCodePk<cru>
    {
        public override Expression<Func<cru, bool>> ToPredicate()
        {
            return x => x.CODCRU_CR.Equals(this.Code);
        }
    }
}
