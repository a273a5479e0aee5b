/*
 * Identifies one ccharop row by a specification string and an operation string, and compares keys
 * by value. Equality and hashing use the same pair. ToPredicate maps the pair to CODCCH_CS and
 * CODOPE_OP.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    public class SpecificationsOperationsPk: IPrimaryKey<ccharop>, IEquatable<IPrimaryKey<ccharop>>, IEquatable<SpecificationsOperationsPk>
    {
        public required string Specification { get; set; }
        public required string Operation { get; set; }

        public override bool Equals(object? obj)
        {
            return Equals(obj as SpecificationsOperationsPk);
        }

        public bool Equals(SpecificationsOperationsPk? other)
        {
            // Both parts must match with ordinal string comparison. Swapping the values of
            // Specification and Operation gives an unequal key.
            return other != null &&
                   Specification == other.Specification &&
                   Operation == other.Operation;
        }

        public bool Equals(IPrimaryKey<ccharop>? other)
        {
            return Equals(other as SpecificationsOperationsPk);
        }

        public override int GetHashCode()
        {
            // Uses the same pair as Equals, so equal keys always share a hash.
            return HashCode.Combine(Specification, Operation);
        }

        public Expression<Func<ccharop, bool>> ToPredicate()
        {
            // The properties are read through this when the query runs.
            return x => x.CODCCH_CS.Equals(Specification) && x.CODOPE_OP.Equals(Operation);
        }
    }
}
