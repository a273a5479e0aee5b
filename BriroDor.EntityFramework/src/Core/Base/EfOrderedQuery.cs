/*
 * Wraps a query that already has a primary ordering and adds secondary ascending or descending
 * keys. Each call replaces the shared query field and returns the same instance, so the keys apply
 * in call order.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace BriroDor.EntityFramework.Core.Base;

/// <inheritdoc cref="IOrderedQuery{TEntity}" />
public class EfOrderedQuery<TEntity> : EfQuery<TEntity>, IOrderedQuery<TEntity> where TEntity : class
{
	internal EfOrderedQuery(IEfDal dal, IOrderedQueryable<TEntity> query) : base(dal, query)
	{
	}

	/// <inheritdoc />
	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "RedundantCast")]
	public IOrderedQuery<TEntity> ThenByAsc<TPropType>(Expression<Func<TEntity, TPropType>> order)
	{
		// The cast relies on query still being ordered, which the internal constructor requires of
		// its argument.
		query = Queryable.ThenBy(query as IOrderedQueryable<TEntity>, order);
		return this;
	}

	/// <inheritdoc />
	[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "RedundantCast")]
	public IOrderedQuery<TEntity> ThenByDesc<TPropType>(Expression<Func<TEntity, TPropType>> order)
	{
		query = Queryable.ThenByDescending(query as IOrderedQueryable<TEntity>, order);
		return this;
	}
}
