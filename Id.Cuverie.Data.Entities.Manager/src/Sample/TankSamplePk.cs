/*
 * Identifies one anacuve row by tank and sample strings, and compares keys by value. Equality and
 * hashing use the same pair. ToPredicate maps Tank to CODCUV_CU and Sample to CODANA_AT.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    public class TankSamplePk : IPrimaryKey<anacuve>, IEquatable<IPrimaryKey<anacuve>>, IEquatable<TankSamplePk>
    {
        public required string Tank { get; set; } = null!;
        public required string Sample { get; set; } = null!;

        public override bool Equals(object? obj)
        {
            return Equals(obj as TankSamplePk);
        }

        public bool Equals(TankSamplePk? other)
        {
            // Both parts must match with ordinal comparison. A null or differently typed argument
            // returns false.
            return other != null &&
                   Tank == other.Tank &&
                   Sample == other.Sample;
        }

        public bool Equals(IPrimaryKey<anacuve>? other)
        {
            return Equals(other as TankSamplePk);
        }

        public override int GetHashCode()
        {
            // Uses the pair that Equals compares, so equal keys always share a hash.
            return HashCode.Combine(Tank, Sample);
        }

        public Expression<Func<anacuve, bool>> ToPredicate()
        {
            return x => x.CODCUV_CU.Equals(Tank) && x.CODANA_AT.Equals(Sample);
        }
    }
}
