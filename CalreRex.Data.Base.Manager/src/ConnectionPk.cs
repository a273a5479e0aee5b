/*
 * Identifies a blstcon row by Signature alone; that one value drives the query predicate, equality
 * and hash code, so keys with equal signatures are interchangeable.
 */
using System;
using CalreRex.Data.Base.Model;
using BriroDor.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Base.Manager
{
    public class ConnectionPk : IPrimaryKey<blstcon>, IEquatable<ConnectionPk>
    {
        public required string Signature { get; set; }

        public override bool Equals(object? obj)
        {
            return Equals(obj as ConnectionPk);
        }

        public bool Equals(ConnectionPk? other)
        {
            return other != null &&
                   Signature == other.Signature;
        }

        /// <summary>
        /// Null or any other IPrimaryKey&lt;blstcon&gt; implementation compares unequal, because
        /// the cast then yields null.
        /// </summary>
        public bool Equals(IPrimaryKey<blstcon>? other)
        {
            return Equals(other as ConnectionPk);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Signature);
        }

        public Expression<Func<blstcon, bool>> ToPredicate()
        {
            return x => x.SIGNAT_LS.Equals(Signature);
        }
    }
}
