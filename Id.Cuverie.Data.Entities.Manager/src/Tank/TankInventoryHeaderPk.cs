/*
 * Identifies one invente row by inventory type and code, and compares keys by value. Equality,
 * hashing and ToPredicate use the same two strings, mapped to TYPINV_IV and CODINV_IV.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Tank
{
    public class TankInventoryHeaderPk : IPrimaryKey<invente>, IEquatable<IPrimaryKey<invente>>, IEquatable<TankInventoryHeaderPk>
    {
        public required string Type { get; set; } = null!;
        public required string Code { get; set; } = null!;

        public override bool Equals(object? obj)
        {
            return Equals(obj as TankInventoryHeaderPk);
        }

        public bool Equals(TankInventoryHeaderPk? other)
        {
            // Both parts must match with ordinal comparison. Null or a key of another class gives
            // false.
            return other != null &&
                   Type == other.Type &&
                   Code == other.Code;
        }

        public bool Equals(IPrimaryKey<invente>? other)
        {
            return Equals(other as TankInventoryHeaderPk);
        }

        public override int GetHashCode()
        {
            // Uses the same pair as Equals, so equal keys always share a hash.
            return HashCode.Combine(Type, Code);
        }

        public Expression<Func<invente, bool>> ToPredicate()
        {
            return x => x.TYPINV_IV.Equals(Type) && x.CODINV_IV.Equals(Code);
        }
    }
}
