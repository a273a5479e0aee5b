/*
 * Value-equality base for primary keys that identify a T by a string Code, with subclasses
 * supplying the query predicate. Two keys match only when they have the same runtime type and
 * equal Code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace BriroDor.Base
{
    /// <summary>
    /// Base implementation for code primary key
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class AbstractCodePk<T> : IPrimaryKey<T>
        where T : class
    {
        public required string Code { get; set; }

        public abstract Expression<Func<T, bool>> ToPredicate();

        public override bool Equals(object? obj)
        {
            return Equals(obj as AbstractCodePk<T>);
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

            // Keys of different subclasses never match, even when their Codes are equal.
            if (GetType() != other.GetType())
            {
                return false;
            }

            AbstractCodePk<T>? codePK = other as AbstractCodePk<T>;
            return string.Equals(Code, codePK!.Code);
        }

        public override int GetHashCode()
        {
            // 17 * 23 folds to 391, so a null Code hashes to 391 and any other Code hashes to 391
            // plus the string's hash.
            return unchecked(17 * 23) + (Code?.GetHashCode() ?? 0);
        }
    }
}
