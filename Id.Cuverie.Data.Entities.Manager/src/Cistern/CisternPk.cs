/*
 * Single-code key for citerne rows. Its predicate matches CODCIT_CI against the inherited Code.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    public class CisternPk : AbstractCodePk<citerne>
    {
        public override Expression<Func<citerne, bool>> ToPredicate()
        {
            return x => x.CODCIT_CI.Equals(this.Code);
        }
    }
}
