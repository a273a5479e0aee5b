/*
 * Identifies a bprofil row by a type fixed at construction and a required Number, turns the pair
 * into a query predicate, and uses the same pair for equality and hashing, so matching keys
 * collapse in hash-based collections.
 */
using System;
using CalreRex.Data.Base.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Base.Manager
{
    public abstract class AbstractProfilePk : IPrimaryKey<bprofil>, IEquatable<AbstractProfilePk>
    {
        private string type;

        public required string Number { get; set; }

        public AbstractProfilePk(string type)
        {
            this.type = type;
        }

        public Expression<Func<bprofil, bool>> ToPredicate()
        {
            // The lambda reads type and Number through this instance, so the predicate uses their
            // values when the query runs, not when it is built.
            return x => x.PRFTYP_PF.Equals(type) && x.PRFNUM_PF.Equals(Number);
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as AbstractProfilePk);
        }

        public bool Equals(AbstractProfilePk? other)
        {
            return other != null &&
                   type == other.type &&
                   Number == other.Number;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(type, Number);
        }

        public bool Equals(IPrimaryKey<bprofil>? other)
        {
            return Equals(other as AbstractProfilePk);
        }
    }
}
