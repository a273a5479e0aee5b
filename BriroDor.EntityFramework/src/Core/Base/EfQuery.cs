/*
 * Wraps an Entity Framework Core IQueryable behind the IQuery interface and pairs it with a
 * data-access object (dal), whose context supplies joined sets, transaction checks and change
 * saving. Where, ReadOnly, SplitQuery and Distinct replace the wrapped query and return the same
 * instance. Select, Join, LeftJoin, OrderBy, GroupBy and Include instead build a new wrapper over
 * the same dal and copy the lock flag set by Lock. Lists, dictionaries, First and Last go through
 * GetFinalQuery, which applies the lock only when the query runs; Any, Count, the aggregates and
 * enumeration run on the query as built. Delete and Update require an opened dal, run one
 * set-based statement, then save pending changes according to the resolved flush mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base.Internal;
using Microsoft.EntityFrameworkCore;
using Z.EntityFramework.Plus;

namespace BriroDor.EntityFramework.Core.Base
{
    /// <summary>
    /// This is a mutable builder, because several methods reassign query on this instance. Two
    /// callers holding the same EfQuery see each other's filters: q.Where(a) followed by q.Where(b)
    /// leaves one query filtered by both a and b.
    /// </summary>
    public class EfQuery<TEntity> : IQuery<TEntity>
        where TEntity : class
    {
        /// <summary>
        /// Shared by every wrapper derived from this one, so joins, locks and saves in a chain all
        /// go through the same dal and its context.
        /// </summary>
        protected readonly IEfDal dal;
        /// <summary>
        /// Reassigned by ReadOnly, SplitQuery, Where and Distinct. The other composing methods
        /// leave it unchanged and wrap a new query instead.
        /// </summary>
        protected IQueryable<TEntity> query;

        /// <summary>
        /// Returns the query as built, without the lock applied. The Join and LeftJoin overloads
        /// read the other side's query through this property.
        /// </summary>
        public IQueryable<TEntity> RawQuery => query;

        /// <summary>
        /// Set only by Lock and never cleared. Derived wrappers copy the value when they are
        /// created, so calling Lock on this instance afterward does not reach queries already
        /// derived from it.
        /// </summary>
        protected bool WithLock { get; private set; }

        /// <summary>
        /// ElementType, Expression and Provider pass through to the current query, so they reflect
        /// whatever composition has been applied at the moment they are read.
        /// </summary>
        public Type ElementType => query.ElementType;

        public Expression Expression => query.Expression;

        public IQueryProvider Provider => query.Provider;

        /// <summary>
        /// Stores both arguments as given; WithLock starts false until Lock is called.
        /// </summary>
        public EfQuery(IEfDal dal, IQueryable<TEntity> query)
        {
            this.dal = dal;
            this.query = query;
        }

        /// <summary>
        /// AsNoTracking makes loaded entities untracked by the context, so edits made to them are
        /// not picked up by a later SaveChanges. The change applies to this instance in place.
        /// </summary>
        public IQuery<TEntity> ReadOnly()
        {
            query = query.AsNoTracking();
            return this;
        }

        /// <summary>
        /// Only records the request. The lock itself is added in GetFinalQuery when a list,
        /// dictionary or single element is materialized.
        /// </summary>
        public IQuery<TEntity> Lock()
        {
            WithLock = true;
            return this;
        }

        public IQuery<TResult> Select<TResult>(Expression<Func<TEntity, TResult>> selector)
            where TResult : class
        {
            // Projects into TResult and wraps the projection in a new EfQuery. This instance keeps
            // its entity-typed query, so later Where calls on it do not affect the returned query.
            var selectQuery = Queryable.Select(query, selector);
            IQuery<TResult> result = new EfQuery<TResult>(dal, selectQuery);
            if (WithLock)
            {
                // The new wrapper starts with WithLock false, so the lock request is copied
                // forward here; every other derived wrapper below does the same.
                result.Lock();
            }

            return result;
        }

        public IQuery<TResult> Join<TResult, TOther, TKey>(Expression<Func<TEntity, TKey>> outerKeySelector, Expression<Func<TOther, TKey>> innerKeySelector, Expression<Func<TEntity, TOther, TResult>> selector)
            where TResult : class
            where TOther : class
        {
            // Joins against the whole DbSet of TOther from the shared context, so any filter on
            // that side has to be applied to the joined result afterward. As an inner join, rows
            // without a matching key on either side are dropped.
            var otherSet = dal.Context.Set<TOther>();
            var joinQuery = Queryable.Join(query, otherSet, outerKeySelector, innerKeySelector, selector);
            IQuery<TResult> result = new EfQuery<TResult>(dal, joinQuery);
            if (WithLock)
            {
                result.Lock();
            }

            return result;
        }

        public IQuery<TResult> Join<TResult, TOther, TKey>(IQuery<TOther> other, Expression<Func<TEntity, TKey>> outerKeySelector, Expression<Func<TOther, TKey>> innerKeySelector, Expression<Func<TEntity, TOther, TResult>> selector)
            where TResult : class
            where TOther : class
        {
            // Only EfQuery instances are accepted; any other IQuery implementation makes otherQuery
            // null and the join throws.
            var otherQuery = other as EfQuery<TOther>;
            // The other side's filters come along through its RawQuery, but its lock flag is not
            // read; only this instance's flag is copied to the result.
            var joinQuery = Queryable.Join(query, otherQuery!.RawQuery, outerKeySelector, innerKeySelector, selector);
            IQuery<TResult> result = new EfQuery<TResult>(dal, joinQuery);
            if (WithLock)
            {
                result.Lock();
            }

            return result;
        }

        public IQuery<TResult> Join<TResult, TOther, TKey, TOtherKey>(IManager<TOther, TOtherKey> other, Expression<Func<TEntity, TKey>> outerKeySelector, Expression<Func<TOther, TKey>> innerKeySelector, Expression<Func<TEntity, TOther, TResult>> selector)
            where TResult : class
            where TOther : class
        {
            // Gets the other side from the manager, passing this query's dal, then delegates to
            // the IQuery overload above.
            return Join<TResult, TOther, TKey>(other.GetQuery(dal), outerKeySelector, innerKeySelector, selector);
        }

        public IQuery<TResult> LeftJoin<TResult, TOther, TKey>(IQuery<TOther> other, Expression<Func<TEntity, TKey>> outerKeySelector, Expression<Func<TOther, TKey>> innerKeySelector, Expression<Func<TEntity, TOther, TResult>> selector)
            where TResult : class
            where TOther : class
        {
            var otherQuery = other as EfQuery<TOther>;
            // Delegates to a LeftJoin extension over IQueryable. As with Join, the other side's
            // RawQuery brings its filters but not its lock flag.
            var leftJoin = query.LeftJoin(otherQuery.RawQuery, outerKeySelector, innerKeySelector, selector);

            IQuery<TResult> result = new EfQuery<TResult>(dal, leftJoin);
            if (WithLock)
            {
                result.Lock();
            }

            return result;
        }

        public IQuery<TResult> LeftJoin<TResult, TOther, TKey, TOtherKey>(IManager<TOther, TOtherKey> other, Expression<Func<TEntity, TKey>> outerKeySelector, Expression<Func<TOther, TKey>> innerKeySelector, Expression<Func<TEntity, TOther, TResult>> selector)
            where TResult : class
            where TOther : class
        {
            // Mirrors the manager-based Join: it gets the other query with this dal and delegates
            // to the IQuery LeftJoin overload.
            return LeftJoin<TResult, TOther, TKey>(other.GetQuery(dal), outerKeySelector, innerKeySelector, selector);
        }

        public IIncludableQuery<TEntity, TProperty> Include<TProperty>(Expression<Func<TEntity, TProperty>> navigation)
        {
            // Adds eager loading of the navigation to a copy of the query and returns an
            // includable wrapper for further chaining. This instance's query is left without the
            // Include.
            var includedQuery = query.Include(navigation);
            var result = new EfIncludableQuery<TEntity, TProperty>(dal, includedQuery);
            if (WithLock)
            {
                result.Lock();
            }

            return result;
        }

        public IQuery<TEntity> SplitQuery()
        {
            // AsSplitQuery tells EF Core to load included collections with separate SQL statements
            // rather than one joined statement; it applies to this instance in place.
            query = query.AsSplitQuery();
            return this;
        }

        public IQuery<TEntity> Where(Expression<Func<TEntity, bool>> predicate)
        {
            // Each call composes on the previous query, so repeated calls combine their predicates
            // with AND.
            query = query.Where(predicate);
            return this;
        }

        public IOrderedQuery<TEntity> OrderBy<TPropType>(Expression<Func<TEntity, TPropType>> order)
        {
            // Returns a new ordered wrapper while this instance stays unordered. First and Last
            // follow the ordering only when they are called on the returned object.
            var orderedQuery = Queryable.OrderBy(query, order);
            IOrderedQuery<TEntity> result = new EfOrderedQuery<TEntity>(dal, orderedQuery);
            if (WithLock)
            {
                result.Lock();
            }

            return result;
        }

        public IOrderedQuery<TEntity> OrderByDesc<TPropType>(Expression<Func<TEntity, TPropType>> order)
        {
            // Descending counterpart of OrderBy, with the same new wrapper and the same copying of
            // the lock flag.
            var orderedQuery = Queryable.OrderByDescending(query, order);
            IOrderedQuery<TEntity> result = new EfOrderedQuery<TEntity>(dal, orderedQuery);
            if (WithLock)
            {
                result.Lock();
            }

            return result;
        }

        public IQuery<IGrouping<TKey, TEntity>> GroupBy<TKey>(Expression<Func<TEntity, TKey>> keySelector)
        {
            var groupQuery = Queryable.GroupBy(query, keySelector);
            // The result is an EfQuery of IGrouping, so any later Where, Count or Select on it
            // applies to groups, not to single entities.
            IQuery<IGrouping<TKey, TEntity>> result = new EfQuery<IGrouping<TKey, TEntity>>(dal, groupQuery);
            if (WithLock)
            {
                result.Lock();
            }

            return result;
        }

        public IQuery<TEntity> Distinct()
        {
            // Replaces the query in place and returns this instance, like Where.
            query = Queryable.Distinct(query);
            return this;
        }

        public IList<TEntity> ToList()
        {
            // Materializes through GetFinalQuery, so a pending Lock takes effect here; the async
            // form below does the same.
            return GetFinalQuery().ToList();
        }

        public async Task<IList<TEntity>> ToListAsync(CancellationToken cancellationToken = default)
        {
            return await GetFinalQuery().ToListAsync(cancellationToken).ConfigureAwait(false);
        }

        public IDictionary<TKey, TItem> ToDictionary<TKey, TItem>(Func<TEntity, TKey> keySelector, Func<TEntity, TItem> itemSelector)
        {
            // The selectors are delegates, not expressions, so every row is loaded first and keys
            // are computed in memory. A duplicate key makes the dictionary build throw
            // ArgumentException.
            return GetFinalQuery().ToDictionary(keySelector, itemSelector);
        }

        public async Task<IDictionary<TKey, TItem>> ToDictionaryAsync<TKey, TItem>(Func<TEntity, TKey> keySelector, Func<TEntity, TItem> itemSelector, CancellationToken cancellationToken = default)
        {
            return await GetFinalQuery().ToDictionaryAsync(keySelector, itemSelector, cancellationToken).ConfigureAwait(false);
        }

        public IQueryable<TEntity> GetQueryable()
        {
            // Returns the same object as RawQuery: the composed query without the lock.
            return query;
        }

        public bool Any()
        {
            // Runs on query directly rather than through GetFinalQuery, so a pending Lock is not
            // applied. The same holds for the averages, sums, Min, Max and Count below.
            return Queryable.Any(query);
        }

        public async Task<bool> AnyAsync(CancellationToken cancellationToken = default)
        {
            return await query.AnyAsync(cancellationToken).ConfigureAwait(false);
        }

        public TEntity First()
        {
            // Throws InvalidOperationException when no row matches. FirstOrDefault returns null
            // instead, since TEntity is a reference type.
            return Queryable.First(GetFinalQuery());
        }

        public async Task<TEntity> FirstAsync(CancellationToken cancellationToken = default)
        {
            return await GetFinalQuery().FirstAsync(cancellationToken).ConfigureAwait(false);
        }

        public TEntity FirstOrDefault()
        {
            return Queryable.FirstOrDefault(GetFinalQuery());
        }

        public async Task<TEntity> FirstOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            return await GetFinalQuery().FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);
        }

        public TEntity Last()
        {
            // Like First, Last throws when there is no row, while LastOrDefault returns null; both
            // go through GetFinalQuery.
            return Queryable.Last(GetFinalQuery());
        }

        public async Task<TEntity> LastAsync(CancellationToken cancellationToken = default)
        {
            return await GetFinalQuery().LastAsync(cancellationToken).ConfigureAwait(false);
        }

        public TEntity LastOrDefault()
        {
            return Queryable.LastOrDefault(GetFinalQuery());
        }

        public async Task<TEntity> LastOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            return await GetFinalQuery().LastOrDefaultAsync(cancellationToken).ConfigureAwait(false);
        }

        public double Average(Expression<Func<TEntity, int>> selector)
        {
            // The non-nullable averages throw InvalidOperationException on an empty query, while
            // the nullable overloads further down return null. Example: int values 1 and 2 average
            // to 1.5 as a double.
            return Queryable.Average(query, selector);
        }

        public double Average(Expression<Func<TEntity, long>> selector)
        {
            return Queryable.Average(query, selector);
        }

        public float Average(Expression<Func<TEntity, float>> selector)
        {
            return Queryable.Average(query, selector);
        }

        public double Average(Expression<Func<TEntity, double>> selector)
        {
            return Queryable.Average(query, selector);
        }

        public decimal Average(Expression<Func<TEntity, decimal>> selector)
        {
            return Queryable.Average(query, selector);
        }

        public double? Average(Expression<Func<TEntity, int?>> selector)
        {
            return Queryable.Average(query, selector);
        }

        public double? Average(Expression<Func<TEntity, long?>> selector)
        {
            return Queryable.Average(query, selector);
        }

        public float? Average(Expression<Func<TEntity, float?>> selector)
        {
            return Queryable.Average(query, selector);
        }

        public double? Average(Expression<Func<TEntity, double?>> selector)
        {
            return Queryable.Average(query, selector);
        }

        public decimal? Average(Expression<Func<TEntity, decimal?>> selector)
        {
            return Queryable.Average(query, selector);
        }

        public async Task<double> AverageAsync(Expression<Func<TEntity, int>> selector, CancellationToken cancellationToken = default)
        {
            // The async averages match the synchronous ones overload for overload, using EF Core's
            // async extensions with the same empty-query behavior.
            return await query.AverageAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<double> AverageAsync(Expression<Func<TEntity, long>> selector, CancellationToken cancellationToken = default)
        {
            return await query.AverageAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<float> AverageAsync(Expression<Func<TEntity, float>> selector, CancellationToken cancellationToken = default)
        {
            return await query.AverageAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<double> AverageAsync(Expression<Func<TEntity, double>> selector, CancellationToken cancellationToken = default)
        {
            return await query.AverageAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<decimal> AverageAsync(Expression<Func<TEntity, decimal>> selector, CancellationToken cancellationToken = default)
        {
            return await query.AverageAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<double?> AverageAsync(Expression<Func<TEntity, int?>> selector, CancellationToken cancellationToken = default)
        {
            return await query.AverageAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<double?> AverageAsync(Expression<Func<TEntity, long?>> selector, CancellationToken cancellationToken = default)
        {
            return await query.AverageAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<float?> AverageAsync(Expression<Func<TEntity, float?>> selector, CancellationToken cancellationToken = default)
        {
            return await query.AverageAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<double?> AverageAsync(Expression<Func<TEntity, double?>> selector, CancellationToken cancellationToken = default)
        {
            return await query.AverageAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<decimal?> AverageAsync(Expression<Func<TEntity, decimal?>> selector, CancellationToken cancellationToken = default)
        {
            return await query.AverageAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public int Sum(Expression<Func<TEntity, int>> selector)
        {
            // The sum is computed by the database. An empty query gives 0 for the non-nullable
            // overloads.
            return Queryable.Sum(query, selector);
        }

        public long Sum(Expression<Func<TEntity, long>> selector)
        {
            return Queryable.Sum(query, selector);
        }

        public float Sum(Expression<Func<TEntity, float>> selector)
        {
            return Queryable.Sum(query, selector);
        }

        public double Sum(Expression<Func<TEntity, double>> selector)
        {
            return Queryable.Sum(query, selector);
        }

        public decimal Sum(Expression<Func<TEntity, decimal>> selector)
        {
            return Queryable.Sum(query, selector);
        }

        public int? Sum(Expression<Func<TEntity, int?>> selector)
        {
            return Queryable.Sum(query, selector);
        }

        public long? Sum(Expression<Func<TEntity, long?>> selector)
        {
            return Queryable.Sum(query, selector);
        }

        public float? Sum(Expression<Func<TEntity, float?>> selector)
        {
            return Queryable.Sum(query, selector);
        }

        public double? Sum(Expression<Func<TEntity, double?>> selector)
        {
            return Queryable.Sum(query, selector);
        }

        public decimal? Sum(Expression<Func<TEntity, decimal?>> selector)
        {
            return Queryable.Sum(query, selector);
        }

        public async Task<int> SumAsync(Expression<Func<TEntity, int>> selector, CancellationToken cancellationToken = default)
        {
            // The async sums match the synchronous overloads one to one and also run on the
            // unlocked query.
            return await query.SumAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<long> SumAsync(Expression<Func<TEntity, long>> selector, CancellationToken cancellationToken = default)
        {
            return await query.SumAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<float> SumAsync(Expression<Func<TEntity, float>> selector, CancellationToken cancellationToken = default)
        {
            return await query.SumAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<double> SumAsync(Expression<Func<TEntity, double>> selector, CancellationToken cancellationToken = default)
        {
            return await query.SumAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<decimal> SumAsync(Expression<Func<TEntity, decimal>> selector, CancellationToken cancellationToken = default)
        {
            return await query.SumAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<int?> SumAsync(Expression<Func<TEntity, int?>> selector, CancellationToken cancellationToken = default)
        {
            return await query.SumAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<long?> SumAsync(Expression<Func<TEntity, long?>> selector, CancellationToken cancellationToken = default)
        {
            return await query.SumAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<float?> SumAsync(Expression<Func<TEntity, float?>> selector, CancellationToken cancellationToken = default)
        {
            return await query.SumAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<double?> SumAsync(Expression<Func<TEntity, double?>> selector, CancellationToken cancellationToken = default)
        {
            return await query.SumAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public async Task<decimal?> SumAsync(Expression<Func<TEntity, decimal?>> selector, CancellationToken cancellationToken = default)
        {
            return await query.SumAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public TResult Min<TResult>(Expression<Func<TEntity, TResult>> selector)
        {
            // On an empty query, Min and Max throw when TResult is non-nullable and return null
            // when it is nullable.
            return Queryable.Min(query, selector);
        }

        public async Task<TResult> MinAsync<TResult>(Expression<Func<TEntity, TResult>> selector, CancellationToken cancellationToken = default)
        {
            return await query.MinAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public TResult Max<TResult>(Expression<Func<TEntity, TResult>> selector)
        {
            return Queryable.Max(query, selector);
        }

        public async Task<TResult> MaxAsync<TResult>(Expression<Func<TEntity, TResult>> selector, CancellationToken cancellationToken = default)
        {
            return await query.MaxAsync(selector, cancellationToken).ConfigureAwait(false);
        }

        public int Count()
        {
            // Counts the rows of the composed query in the database without loading them.
            return Queryable.Count(query);
        }

        public async Task<int> CountAsync(CancellationToken cancellationToken = default)
        {
            return await query.CountAsync(cancellationToken).ConfigureAwait(false);
        }

        public void Delete(FlushMode flushMode = FlushMode.Default)
        {
            // Fails before any statement runs when the dal is not opened.
            CheckTransaction();

            // Deletes every matching row with one database statement without loading the rows.
            // Entities already tracked by the context are not removed from it by this statement.
            query.ExecuteDelete();

            // Saves other pending tracked changes only when the mode resolves to Flush.
            HandleFlush(flushMode);
        }

        public async Task DeleteAsync(FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            // Same order as Delete: check the dal, run the delete statement, then handle the
            // flush.
            CheckTransaction();
            await query.ExecuteDeleteAsync(cancellationToken).ConfigureAwait(false);
            await HandleFlushAsync(flushMode);
        }

        public IUpdateBuilder<TEntity> PrepareUpdate()
        {
            // Passes this instance to the builder, so the update it prepares applies to this query
            // with its filters at that time.
            return new EfUpdateBuilder<TEntity>(this);
        }

        public void Update(ISetPropertyBuilder<TEntity> updateBuilder, FlushMode flushMode = FlushMode.Default)
        {
            CheckTransaction();

            // Reads SetPropertiesAction from the builder as a SetPropertyBuilder. The assignments
            // run as one update statement over the matching rows.
            var builder = updateBuilder as SetPropertyBuilder<TEntity>;
            query.ExecuteUpdate(builder.SetPropertiesAction);

            HandleFlush(flushMode);
        }

        public async Task UpdateAsync(ISetPropertyBuilder<TEntity> updateBuilder, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            // Async form of Update, with the same check, statement and flush order.
            CheckTransaction();

            var builder = updateBuilder as SetPropertyBuilder<TEntity>;
            await query.ExecuteUpdateAsync(builder.SetPropertiesAction, cancellationToken);
            await HandleFlushAsync(flushMode);
        }

        private void CheckTransaction()
        {
            // Guards Delete and Update by throwing DalException when the dal does not report
            // itself opened.
            if (!dal.IsOpened()) throw new DalException("Transaction is not started");
        }

        /// <summary>
        /// Saves changes only when the resolved mode is Flush; any other resolved mode leaves
        /// pending changes for the caller.
        /// </summary>
        private void HandleFlush(FlushMode flushMode)
        {
            var finalFlushMode = GetFinalFlushMode(dal, flushMode);
            if (finalFlushMode == FlushMode.Flush) dal.Context.SaveChanges();
        }

        private async Task HandleFlushAsync(FlushMode flushMode, CancellationToken cancellationToken = default)
        {
            var finalFlushMode = GetFinalFlushMode(dal, flushMode);
            // Resolves the mode the same way as HandleFlush and awaits SaveChangesAsync only when
            // the result is Flush.
            if (finalFlushMode == FlushMode.Flush) await dal.Context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Resolves the effective flush mode in order: the explicit argument, then the DAL default,
        /// then Flush. So passing Default with a DAL default of Default still saves changes.
        /// </summary>
        private FlushMode GetFinalFlushMode(IEfDal dal, FlushMode flushMode)
        {
            // Any argument other than Default skips both checks and is returned unchanged, even
            // when the dal default is different.
            var finalFlushMode = flushMode;
            if (finalFlushMode == FlushMode.Default) finalFlushMode = dal.DefaultFlushMode;
            if (finalFlushMode == FlushMode.Default) finalFlushMode = FlushMode.Flush;
            return finalFlushMode;
        }

        /// <summary>
        /// Applies the lock only when the query runs, so the stored query never carries it and
        /// RawQuery, GetQueryable and joins always see it unlocked.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private IQueryable<TEntity> GetFinalQuery()
        {
            if (WithLock)
                return DbProviderHelper.GetQueryableWithLock(dal, query);

            return query;
        }

        /// <summary>
        /// Enumerates query directly, without the lock. Each new enumeration sends the query to the
        /// database again.
        /// </summary>
        public IEnumerator<TEntity> GetEnumerator()
        {
            // ReSharper disable once GenericEnumeratorNotDisposed
            return query.GetEnumerator();
        }

        /// <summary>
        /// Non-generic form required by IEnumerable; it returns the same enumeration as the generic
        /// one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return query.GetEnumerator();
        }
    }
}
