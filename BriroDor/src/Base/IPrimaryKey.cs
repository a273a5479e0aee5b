/*
 * Key for entity T that turns itself into a filter predicate and can be compared with other keys.
 */
using System;
using System.Linq.Expressions;

namespace BriroDor.Base
{
    public interface IPrimaryKey<T> : IEquatable<IPrimaryKey<T>> where T : class
    {
        Expression<Func<T, bool>> ToPredicate();
    }
}
