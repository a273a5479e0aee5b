/*
 * Key for pcritva rows that pairs a required Criterion with the inherited Code, which holds the
 * value code here. Equality, hashing and the predicate all use both parts.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    public class QualityCriterionValuePk : AbstractCodePk<pcritva>, IEquatable<QualityCriterionValuePk>
    {
        /// <summary>
        /// Quality criterion (claim)
        /// </summary>
        public required string Criterion { get; set; }

        public override bool Equals(object? obj)
        {
            return Equals(obj as QualityCriterionValuePk);
        }

        public bool Equals(QualityCriterionValuePk? other)
        {
            // A null other gives false. The base comparison, Code and Criterion must all agree.
            return other != null && base.Equals(other) &&
                base.Code == other.Code &&
                Criterion == other.Criterion;
        }

        public override int GetHashCode()
        {
            // Combines the base hash with Code and Criterion, so keys that differ only in
            // Criterion usually hash apart.
            return HashCode.Combine(base.GetHashCode(), base.Code, Criterion);
        }

        public override Expression<Func<pcritva, bool>> ToPredicate()
        {
            // Criterion is matched against CODCRQ_CQ and Code against CODVAL_CQ, so Code here is
            // the value rather than the criterion.
            return x => x.CODCRQ_CQ.Equals(this.Criterion) && x.CODVAL_CQ.Equals(this.Code);
        }
    }
}
