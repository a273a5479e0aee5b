using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace BriroDor.Base
{
    // Summary:
    //     An abstraction for an BriroDor.Base.IQuery`1 that keeps track of include
    //     operations, to allow subsequent BriroDor.Base.ExtensionsQuery.ThenInclude``3(BriroDor.Base.IIncludableQuery{``0,System.Collections.Generic.IEnumerable{``1}},System.Linq.Expressions.Expression{System.Func{``1,``2}})
    //     operators.
    //
    // Type parameters:
    //   TEntity:
    //     The entity type being queried.
    //
    //   TProp:
    //     The type of the last navigation property included.
    public interface IIncludableQuery<TEntity, TProp> : IQuery<TEntity>, IQueryable<TEntity>, IEnumerable<TEntity>, System.Collections.IEnumerable, IQueryable where TEntity : class
    {
        /// <summary>
        /// Chains a new include operation for previously included references or collections.
        /// </summary>
        /// <typeparam name="TProp">The base type of the previous navigation property collection.</typeparam>
        /// <param name="navigation">A lambda expression representing the navigation property to be included (t => t.Grants).</param>
        new IIncludableQuery<TEntity, TPropType> ThenInclude<TPropType>(Expression<Func<TProp, TPropType>> navigation);

        /// <summary>
        /// Chains a new include operation for previously included references or collections.
        /// </summary>
        /// <typeparam name="TCollection">The previous navigation property collection base type.</typeparam>
        /// <typeparam name="TInnerType">The next navigation property collection base type.</typeparam>
        /// <typeparam name="TPropType">The next navigation property type.</typeparam>
        /// <param name="navigation">A lambda expression representing the navigation property to be included (t => t.GrantList).</param>
        IIncludableQuery<TEntity, TPropType> ThenIncludeFromCollection<TCollection, TInnerType, TPropType>(Expression<Func<TInnerType, TPropType>> navigation) where TCollection : IEnumerable<TInnerType>;

        /// <summary>
        /// Splits a query into multiple queries that work in collection-including operations. When including
        /// multiple collection navigation properties in a query, by default Entity Framework creates
        /// a single database query with JOINs between all tables involved. When big amounts of data
        /// are being returned, this can cause issues with the volume of data transmitted.
        /// </summary>
        /// <returns>A new query that is configured to perform split database queries.</returns>
        IIncludableQuery<TEntity, TProp> Split();
    }
}
