/*
 * Identifies one planap row by Third and Marc, the same two parts that start
 * WeighingCallDetailsPk, and compares keys by value. Equality, hashing and ToPredicate all use
 * just these two strings. The column names match those WeighingCallDetailsPk uses for the same
 * parts.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    public class WeighingCallHeaderPk: IPrimaryKey<planap>, IEquatable<IPrimaryKey<planap>>, IEquatable<WeighingCallHeaderPk>
    {
        public required string Third { get; set; }
        public required string Marc { get; set; }

        public override bool Equals(object? obj)
        {
            return Equals(obj as WeighingCallHeaderPk);
        }

        public bool Equals(WeighingCallHeaderPk? other)
        {
            // Null, or keys that differ in either part, compare unequal. String == is ordinal and
            // case-sensitive.
            return other != null &&
                   Third == other.Third &&
                   Marc == other.Marc;
        }

        public bool Equals(IPrimaryKey<planap>? other)
        {
            return Equals(other as WeighingCallHeaderPk);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Third, Marc);
        }

        public Expression<Func<planap, bool>> ToPredicate()
        {
            return x => x.CODTIE_TI.Equals(Third) &&
                x.NOMARC_PL.Equals(Marc);
        }
    }
}
