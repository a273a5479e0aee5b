/*
 * Fluent query over TEntity that is also an IQueryable<TEntity>, so it can be handed to standard
 * LINQ code. Composition members such as Where, Select, Join, OrderBy, Lock and ReadOnly return
 * another IQuery, so calls chain. Terminal members such as ToList, First, Count, the aggregates,
 * Delete and Update return values or tasks instead. C# binds instance methods ahead of extension
 * methods, so Where or OrderBy called on an IQuery variable resolve here and keep the chain typed
 * as IQuery. Operators this interface does not declare fall back to the Queryable extensions,
 * which return a plain IQueryable.
 */
using Id.Common.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace BriroDor.Base
{
    public interface IQuery<TEntity> : IQueryable<TEntity> where TEntity : class
    {
        /// <summary>
        /// ReadOnly, Lock, SplitQuery and Distinct take no arguments and keep the entity type, so
        /// they can sit anywhere in a chain before a terminal call.
        /// </summary>
        IQuery<TEntity> ReadOnly();
        IQuery<TEntity> Lock();
        /// <summary>
        /// TResult must be a class, so projections target reference types such as entities or
        /// anonymous types rather than bare numbers.
        /// </summary>
        IQuery<TResult> Select<TResult>(Expression<Func<TEntity, TResult>> selector) where TResult : class;
        /// <summary>
        /// Both key selectors must yield the same TKey, and selector builds each result from one
        /// TEntity and one TOther.
        /// </summary>
        IQuery<TResult> Join<TResult, TOther, TKey>(IQuery<TOther> other, Expression<Func<TEntity, TKey>> outerKeySelector, Expression<Func<TOther, TKey>> innerKeySelector, Expression<Func<TEntity, TOther, TResult>> selector)
            where TResult : class 
            where TOther : class;
        /// <summary>
        /// Same join, but it takes an IManager instead of a query; TOtherKey only types the
        /// manager, while matching uses TKey.
        /// </summary>
        IQuery<TResult> Join<TResult, TOther, TKey, TOtherKey>(IManager<TOther, TOtherKey> other, Expression<Func<TEntity, TKey>> outerKeySelector, Expression<Func<TOther, TKey>> innerKeySelector, Expression<Func<TEntity, TOther, TResult>> selector)
            where TResult : class 
            where TOther : class;
        /// <summary>
        /// LeftJoin mirrors both Join overloads with the same parameter shapes.
        /// </summary>
        IQuery<TResult> LeftJoin<TResult, TOther, TKey>(IQuery<TOther> other, Expression<Func<TEntity, TKey>> outerKeySelector, Expression<Func<TOther, TKey>> innerKeySelector, Expression<Func<TEntity, TOther, TResult>> selector)
            where TResult : class 
            where TOther : class;
        IQuery<TResult> LeftJoin<TResult, TOther, TKey, TOtherKey>(IManager<TOther, TOtherKey> other, Expression<Func<TEntity, TKey>> outerKeySelector, Expression<Func<TOther, TKey>> innerKeySelector, Expression<Func<TEntity, TOther, TResult>> selector)
            where TResult : class 
            where TOther : class;
        /// <summary>
        /// Returns IIncludableQuery rather than IQuery, typed by the navigated property TProperty.
        /// </summary>
        IIncludableQuery<TEntity, TProperty> Include<TProperty>(Expression<Func<TEntity, TProperty>> navigation);
        IQuery<TEntity> SplitQuery();
        IQuery<TEntity> Where(Expression<Func<TEntity, bool>> predicate);
        /// <summary>
        /// Only OrderBy and OrderByDesc return IOrderedQuery, so ThenByAsc and ThenByDesc are
        /// reachable only right after one of them or after another ThenBy. A later Where returns
        /// plain IQuery and drops that option.
        /// </summary>
        IOrderedQuery<TEntity> OrderBy<TPropType>(Expression<Func<TEntity, TPropType>> order);
        IOrderedQuery<TEntity> OrderByDesc<TPropType>(Expression<Func<TEntity, TPropType>> order);
        /// <summary>
        /// IGrouping is an interface and therefore a reference type, which is why this result meets
        /// IQuery's class constraint.
        /// </summary>
        IQuery<IGrouping<TKey, TEntity>> GroupBy<TKey>(Expression<Func<TEntity, TKey>> keySelector);
        IQuery<TEntity> Distinct();
        /// <summary>
        /// Returns IList&lt;TEntity&gt;, the same list type that IManager.GetAll uses.
        /// </summary>
        IList<TEntity> ToList();
        Task<IList<TEntity>> ToListAsync(CancellationToken cancellationToken = default);
        /// <summary>
        /// Both selectors are Func delegates, not expression trees, so they cannot become part of
        /// the query expression and are applied to the entities the query returns.
        /// </summary>
        IDictionary<TKey, TItem> ToDictionary<TKey, TItem>(Func<TEntity, TKey> keySelector, Func<TEntity, TItem> itemSelector);
        Task<IDictionary<TKey, TItem>> ToDictionaryAsync<TKey, TItem>(Func<TEntity, TKey> keySelector, Func<TEntity, TItem> itemSelector, CancellationToken cancellationToken = default);
        /// <summary>
        /// Hands out an IQueryable&lt;TEntity&gt; for standard operators that IQuery does not
        /// declare; anything chained from there is no longer an IQuery.
        /// </summary>
        IQueryable<TEntity> GetQueryable();

        bool Any();
        Task<bool> AnyAsync(CancellationToken cancellationToken = default);

        TEntity First();
        Task<TEntity> FirstAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// TEntity is constrained to a class, so its default value is null.
        /// </summary>
        TEntity FirstOrDefault();
        Task<TEntity> FirstOrDefaultAsync(CancellationToken cancellationToken = default);
        
        TEntity Last();
        Task<TEntity> LastAsync(CancellationToken cancellationToken = default);

        TEntity LastOrDefault();
        Task<TEntity> LastOrDefaultAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// The return type depends on the input: int and long give double, float stays float,
        /// decimal stays decimal, and nullable inputs give nullable results. For example, int
        /// values 1 and 2 average to 1.5 as a double rather than 1.
        /// </summary>
        double Average(Expression<Func<TEntity, int>> selector);
        double Average(Expression<Func<TEntity, long>> selector);
        float Average(Expression<Func<TEntity, float>> selector);
        double Average(Expression<Func<TEntity, double>> selector);
        decimal Average(Expression<Func<TEntity, decimal>> selector);
        double? Average(Expression<Func<TEntity, int?>> selector);
        double? Average(Expression<Func<TEntity, long?>> selector);
        float? Average(Expression<Func<TEntity, float?>> selector);
        double? Average(Expression<Func<TEntity, double?>> selector);
        decimal? Average(Expression<Func<TEntity, decimal?>> selector);

        /// <summary>
        /// The async twins repeat the same input-to-result mapping, wrapped in a Task.
        /// </summary>
        Task<double> AverageAsync(Expression<Func<TEntity, int>> selector, CancellationToken cancellationToken = default);
        Task<double> AverageAsync(Expression<Func<TEntity, long>> selector, CancellationToken cancellationToken = default);
        Task<float> AverageAsync(Expression<Func<TEntity, float>> selector, CancellationToken cancellationToken = default);
        Task<double> AverageAsync(Expression<Func<TEntity, double>> selector, CancellationToken cancellationToken = default);
        Task<decimal> AverageAsync(Expression<Func<TEntity, decimal>> selector, CancellationToken cancellationToken = default);
        Task<double?> AverageAsync(Expression<Func<TEntity, int?>> selector, CancellationToken cancellationToken = default);
        Task<double?> AverageAsync(Expression<Func<TEntity, long?>> selector, CancellationToken cancellationToken = default);
        Task<float?> AverageAsync(Expression<Func<TEntity, float?>> selector, CancellationToken cancellationToken = default);
        Task<double?> AverageAsync(Expression<Func<TEntity, double?>> selector, CancellationToken cancellationToken = default);
        Task<decimal?> AverageAsync(Expression<Func<TEntity, decimal?>> selector, CancellationToken cancellationToken = default);

        /// <summary>
        /// Sum keeps the input's numeric type, so int sums come back as int and long sums as long;
        /// nullable selectors give nullable sums.
        /// </summary>
        int Sum(Expression<Func<TEntity, int>> selector);
        long Sum(Expression<Func<TEntity, long>> selector);
        float Sum(Expression<Func<TEntity, float>> selector);
        double Sum(Expression<Func<TEntity, double>> selector);
        decimal Sum(Expression<Func<TEntity, decimal>> selector);
        int? Sum(Expression<Func<TEntity, int?>> selector);
        long? Sum(Expression<Func<TEntity, long?>> selector);
        float? Sum(Expression<Func<TEntity, float?>> selector);
        double? Sum(Expression<Func<TEntity, double?>> selector);
        decimal? Sum(Expression<Func<TEntity, decimal?>> selector);

        Task<int> SumAsync(Expression<Func<TEntity, int>> selector, CancellationToken cancellationToken = default);
        Task<long> SumAsync(Expression<Func<TEntity, long>> selector, CancellationToken cancellationToken = default);
        Task<float> SumAsync(Expression<Func<TEntity, float>> selector, CancellationToken cancellationToken = default);
        Task<double> SumAsync(Expression<Func<TEntity, double>> selector, CancellationToken cancellationToken = default);
        Task<decimal> SumAsync(Expression<Func<TEntity, decimal>> selector, CancellationToken cancellationToken = default);
        Task<int?> SumAsync(Expression<Func<TEntity, int?>> selector, CancellationToken cancellationToken = default);
        Task<long?> SumAsync(Expression<Func<TEntity, long?>> selector, CancellationToken cancellationToken = default);
        Task<float?> SumAsync(Expression<Func<TEntity, float?>> selector, CancellationToken cancellationToken = default);
        Task<double?> SumAsync(Expression<Func<TEntity, double?>> selector, CancellationToken cancellationToken = default);
        Task<decimal?> SumAsync(Expression<Func<TEntity, decimal?>> selector, CancellationToken cancellationToken = default);

        /// <summary>
        /// Min and Max take a single generic TResult, so any selected type is accepted, not just
        /// numeric ones.
        /// </summary>
        TResult Min<TResult>(Expression<Func<TEntity, TResult>> selector);
        Task<TResult> MinAsync<TResult>(Expression<Func<TEntity, TResult>> selector, CancellationToken cancellationToken = default);

        TResult Max<TResult>(Expression<Func<TEntity, TResult>> selector);
        Task<TResult> MaxAsync<TResult>(Expression<Func<TEntity, TResult>> selector, CancellationToken cancellationToken = default);

        int Count();
        Task<int> CountAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete and Update take no entity instances; they act on the query they are called on and
        /// take a FlushMode like IManager's writes.
        /// </summary>
        void Delete(FlushMode flushMode = FlushMode.Default);
        Task DeleteAsync(FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);

        /// <summary>
        /// PrepareUpdate starts an IUpdateBuilder whose Execute completes the update. Update
        /// instead takes a ready ISetPropertyBuilder, such as one from
        /// IManager.CreateSetPropertyBuilder.
        /// </summary>
        IUpdateBuilder<TEntity> PrepareUpdate();
        void Update(ISetPropertyBuilder<TEntity> updateBuilder, FlushMode flushMode = FlushMode.Default);
        Task UpdateAsync(ISetPropertyBuilder<TEntity> updateBuilder, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);
    }
}
