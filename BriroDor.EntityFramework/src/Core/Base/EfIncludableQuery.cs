/*
 * Extends the EF query wrapper with eager-loading chains. Each ThenInclude stores the extended
 * query in the shared query field and returns a new wrapper typed on the next navigation, so later
 * calls continue from the last included property. Split rewrites the stored expression so included
 * collections load through separate SQL queries. It then wraps the result so that it still counts
 * as includable on TProp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;

namespace BriroDor.EntityFramework.Core.Base;

/// <inheritdoc cref="IIncludableQuery{TEntity,TProp}" />
public class EfIncludableQuery<TEntity, TProp> : EfQuery<TEntity>, IIncludableQuery<TEntity, TProp> where TEntity : class
{
	/// <inheritdoc />
	public EfIncludableQuery(IEfDal dal, IIncludableQueryable<TEntity, TProp> query) : base(dal, query)
	{
	}

	/// <inheritdoc />
	public IIncludableQuery<TEntity, TPropType> ThenInclude<TPropType>(Expression<Func<TProp, TPropType>> navigation)
	{
		// The as-cast needs query to still be includable on TProp, as left by the constructor, an
		// earlier include step or Split.
		query = EntityFrameworkQueryableExtensions.ThenInclude(query as IIncludableQueryable<TEntity, TProp>, navigation);
		return new EfIncludableQuery<TEntity, TPropType>(dal, (IIncludableQueryable<TEntity, TPropType>)query);
	}

	/// <inheritdoc />
	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "RedundantCast")]
	public IIncludableQuery<TEntity, TPropType> ThenIncludeFromCollection<TCollection, TInnerType, TPropType>(Expression<Func<TInnerType, TPropType>> navigation) where TCollection : IEnumerable<TInnerType>
	{
		// Treats the last included navigation as a collection of TInnerType, so the next
		// navigation starts from its elements.
		IIncludableQueryable<TEntity, IEnumerable<TInnerType>> temp = query as IIncludableQueryable<TEntity, IEnumerable<TInnerType>>;
		query = EntityFrameworkQueryableExtensions.ThenInclude(temp, navigation);
		return new EfIncludableQuery<TEntity, TPropType>(dal, (IIncludableQueryable<TEntity, TPropType>)query);
	}

	/// <inheritdoc />
	public IIncludableQuery<TEntity, TProp> Split()
	{
		// Loads included collections in separate queries instead of one joined query. The split is
		// put under the Include and ThenInclude calls, so the query stays includable on TProp.
		query = new SplitIncludableQueryable(query.Provider.CreateQuery<TEntity>(SplitUnderIncludes(query.Provider, query.Expression)));
		return this;
	}

	/// <summary>
	/// Walks down a chain of Include and ThenInclude calls to the query beneath them, applies
	/// AsSplitQuery there and rebuilds each call on top. Example:
	/// Set.Where(w).Include(a).ThenInclude(b) becomes
	/// Set.Where(w).AsSplitQuery().Include(a).ThenInclude(b).
	/// </summary>
	private static Expression SplitUnderIncludes(IQueryProvider provider, Expression expression)
	{
		if (expression is MethodCallExpression call && call.Method.DeclaringType == typeof(EntityFrameworkQueryableExtensions)
			&& (call.Method.Name == nameof(EntityFrameworkQueryableExtensions.Include) || call.Method.Name == nameof(EntityFrameworkQueryableExtensions.ThenInclude)))
		{
			// Arguments[0] is the source and is rewritten; the rest, such as the navigation
			// lambda, are kept as they are.
			return call.Update(call.Object, call.Arguments.Skip(1).Prepend(SplitUnderIncludes(provider, call.Arguments[0])));
		}
		// The first expression that is neither Include nor ThenInclude ends the walk and gets the
		// split.
		return provider.CreateQuery<TEntity>(expression).AsSplitQuery().Expression;
	}

	// Keeps a split query includable on TProp so ThenInclude can still follow Split.
	private sealed class SplitIncludableQueryable : IIncludableQueryable<TEntity, TProp>, IAsyncEnumerable<TEntity>
	{
		private readonly IQueryable<TEntity> queryable;

		public SplitIncludableQueryable(IQueryable<TEntity> queryable)
		{
			this.queryable = queryable;
		}

		/// <summary>
		/// Expression and Provider come from the wrapped query, so operators applied to this
		/// wrapper still build EF queries.
		/// </summary>
		public Expression Expression => queryable.Expression;
		public Type ElementType => queryable.ElementType;
		public IQueryProvider Provider => queryable.Provider;

		/// <summary>
		/// Forwards async enumeration so that EF Core async operators can run the wrapped query.
		/// </summary>
		public IAsyncEnumerator<TEntity> GetAsyncEnumerator(CancellationToken cancellationToken = default)
			=> ((IAsyncEnumerable<TEntity>)queryable).GetAsyncEnumerator(cancellationToken);

		public IEnumerator<TEntity> GetEnumerator() => queryable.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
