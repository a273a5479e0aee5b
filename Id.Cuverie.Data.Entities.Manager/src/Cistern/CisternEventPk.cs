/*
 * Single-code key for mceven rows. Its predicate matches CODEVE_EV against the inherited Code.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    public class CisternEventPk : AbstractCodePk<mceven>
    {
        public override Expression<Func<mceven, bool>> ToPredicate()
        {
            return x => x.CODEVE_EV.Equals(this.Code);
        }
    }
}
