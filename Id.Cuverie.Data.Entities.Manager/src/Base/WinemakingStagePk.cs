/*
 * Single-code key for stade rows. Its predicate matches CODSTA_ST against the inherited Code.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class WinemakingStagePk : AbstractCodePk<stade>
    {
        public override Expression<Func<stade, bool>> ToPredicate()
        {
            return x => x.CODSTA_ST.Equals(this.Code);
        }
    }
}
