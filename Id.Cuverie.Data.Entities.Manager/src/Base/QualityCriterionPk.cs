/*
 * Single-code key for pcritqu rows. Its predicate matches CODCRQ_CQ against the inherited Code.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class QualityCriterionPk : AbstractCodePk<pcritqu>
    {
        public override Expression<Func<pcritqu, bool>> ToPredicate()
        {
            return x => x.CODCRQ_CQ.Equals(this.Code);
        }
    }
}
