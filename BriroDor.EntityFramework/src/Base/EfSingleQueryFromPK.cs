/*
 * Builds a single-entity lookup filtered by a primary-key predicate, with fluent options that
 * adjust the query before it runs. ReadOnly changes the stored query at once. Lock only sets a
 * flag, which GetFinalQuery applies when GetObject or GetObjectAsync executes, so the two options
 * can be called in either order.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using BriroDor.Base;
using BriroDor.EntityFramework.Core.Base.Internal;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace BriroDor.EntityFramework.Base;

/// <inheritdoc cref="SingleQuery{T}" />
internal class EfSingleQueryFromPk<T> : SingleQuery<T> where T : class
{
	private readonly IEfDal dal;
	private IQueryable<T> query;
	private bool withLock;

	/// <inheritdoc />
	public EfSingleQueryFromPk(IEfDal dal, IPrimaryKey<T> key)
	{
		this.dal = dal;
		DbContext context = dal.Context;
		query = context.Set<T>().Where(key.ToPredicate());
	}

	/// <inheritdoc />
	public override SingleQuery<T> ReadOnly()
	{
		query = query.AsNoTracking();
		return this;
	}

	/// <inheritdoc />
	public override SingleQuery<T> Lock()
	{
		withLock = true;
		return this;
	}

	/// <inheritdoc />
	public override T GetObject()
	{
		// Returns null when no row matches the key.
		return GetFinalQuery().FirstOrDefault();
	}

	/// <inheritdoc />
	public override async Task<T> GetObjectAsync(CancellationToken cancellationToken = default)
	{
		return await GetFinalQuery().FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	private IQueryable<T> GetFinalQuery()
	{
		if (withLock)
		{
			// The lock step goes on top of any AsNoTracking already added to the stored query.
			return dal.GetQueryableWithLock(query);
		}

		return query;
	}
}
