using System;
using System.Linq.Expressions;

namespace BriroDor.Base
{
    /// <summary>
    /// Best practice for primary key is to use uint on record with autoincrement.
    /// But sometimes this not possible or not desired.
    /// Thus the Identifier can be used where Id is a 'unique' string of your choice. i.e. a GUID
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class AbstractIdentifierPk<T> : IPrimaryKey<T>
        where T : class
    {
        /// <summary>
        /// Required means object initializers must set it, but null is not prevented at runtime;
        /// Equals and GetHashCode tolerate a null Identifier.
        /// </summary>
        public required string Identifier { get; set; }

        public abstract Expression<Func<T, bool>> ToPredicate();

        public override bool Equals(object? obj)
        {
            return Equals(obj as AbstractIdentifierPk<T>);
        }

        public virtual bool Equals(IPrimaryKey<T>? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Exact runtime type must match, so keys of different subclasses never compare equal
            // even with the same identifier.
            if (GetType() != other.GetType())
            {
                return false;
            }

            AbstractIdentifierPk<T>? identifierPk = other as AbstractIdentifierPk<T>;
            return string.Equals(Identifier, identifierPk!.Identifier);
        }

        public override int GetHashCode()
        {
            // Equal identifiers give equal hashes, matching Equals; a null identifier gives the
            // constant.
            return unchecked(17 * 23) + (Identifier?.GetHashCode() ?? 0);
        }
    }
}
