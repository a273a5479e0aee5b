/*
 * Single-code key for cepage rows. Its predicate matches CODCEP_CE against the inherited Code.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class GrapePk : AbstractCodePk<cepage>
    {
        public override Expression<Func<cepage, bool>> ToPredicate()
        {
            return x => x.CODCEP_CE.Equals(this.Code);
        }
    }
}
