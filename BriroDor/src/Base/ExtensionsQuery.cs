/*
 * ThenInclude overloads for an include whose last navigation is a collection. The navigation
 * lambda starts from the element type, and each call goes through ThenIncludeFromCollection.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace BriroDor.Base
{
    public static class ExtensionsQuery
    {
        public static IIncludableQuery<TEntity, TProperty> ThenInclude<TEntity, TPreviousProperty, TProperty>(
            this IIncludableQuery<TEntity, IEnumerable<TPreviousProperty>> source,
            Expression<Func<TPreviousProperty, TProperty>> navigation)
            where TEntity : class
        {
            return source.ThenIncludeFromCollection<IEnumerable<TPreviousProperty>, TPreviousProperty, TProperty>(navigation);
        }

        public static IIncludableQuery<TEntity, TProperty> ThenInclude<TEntity, TPreviousProperty, TProperty>(
            this IIncludableQuery<TEntity, ICollection<TPreviousProperty>> source,
            Expression<Func<TPreviousProperty, TProperty>> navigation)
            where TEntity : class
        {
            // IEnumerable is passed as the collection type even for an ICollection source;
            // ICollection<T> implements IEnumerable<T>, so both overloads reach the same call.
            return source.ThenIncludeFromCollection<IEnumerable<TPreviousProperty>, TPreviousProperty, TProperty>(navigation);
        }
    }
}
