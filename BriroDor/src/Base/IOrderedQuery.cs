/*
 * Ordered query returned by OrderBy and OrderByDesc; it adds secondary sort keys and still exposes
 * every IQuery member.
 */
using System;
using System.Linq.Expressions;

namespace BriroDor.Base
{
    public interface IOrderedQuery<TEntity> : IQuery<TEntity> where TEntity : class
    {
        IOrderedQuery<TEntity> ThenByAsc<TPropType>(Expression<Func<TEntity, TPropType>> order);
        IOrderedQuery<TEntity> ThenByDesc<TPropType>(Expression<Func<TEntity, TPropType>> order);
    }
}
