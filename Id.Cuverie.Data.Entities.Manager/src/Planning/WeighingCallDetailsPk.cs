/*
 * Identifies one planad row by five string parts and compares keys by value. Equality and hashing
 * use the same five parts. ToPredicate maps Marc to NOMARC_PL but Origin, Ranking and Fraction to
 * the _PD columns.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    public class WeighingCallDetailsPk: IPrimaryKey<planad>, IEquatable<IPrimaryKey<planad>>, IEquatable<WeighingCallDetailsPk>
    {
        public required string Third { get; set; }
        public required string Marc { get; set; }
        public required string Origin { get; set; }
        public required string Ranking { get; set; }
        public required string Fraction { get; set; }

        public override bool Equals(object? obj)
        {
            return Equals(obj as WeighingCallDetailsPk);
        }

        public bool Equals(WeighingCallDetailsPk? other)
        {
            // Example: two keys with the same Third and Marc but Fraction "1" and "2" are unequal.
            // A null other returns false before any part is read.
            return other != null &&
                   Third == other.Third &&
                   Marc == other.Marc &&
                   Origin == other.Origin &&
                   Ranking == other.Ranking &&
                   Fraction == other.Fraction;
        }

        public bool Equals(IPrimaryKey<planad>? other)
        {
            return Equals(other as WeighingCallDetailsPk);
        }

        public override int GetHashCode()
        {
            // Uses the same five parts that Equals compares, so equal keys always share a hash.
            return HashCode.Combine(Third, Marc, Origin, Ranking, Fraction);
        }

        public Expression<Func<planad, bool>> ToPredicate()
        {
            // The lambda reads the properties through this, so their values when the query runs
            // form the filter.
            return x => x.CODTIE_TI.Equals(Third) &&
                x.NOMARC_PL.Equals(Marc) &&
                x.CODORI_PD.Equals(Origin) &&
                x.CODAPP_PD.Equals(Ranking) &&
                x.CODFRA_PD.Equals(Fraction);
        }
    }
}
