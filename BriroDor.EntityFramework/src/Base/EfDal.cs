/*
 * Wraps one EF Core DbContext and at most one open database transaction, with sync and async pairs
 * for opening, committing, rolling back and flushing. The transaction field is the only state that
 * changes here. The Open methods set it, and the Commit, Rollback and Dispose methods release it
 * and reset it to null, so IsOpened reports whether a transaction is current. Callers open a
 * transaction, work through Context, and then commit or roll back. Flush and commit both push
 * tracked changes with SaveChanges.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BriroDor.Base;
using BriroDor.Base.Context;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace BriroDor.EntityFramework.Base
{
	/// <inheritdoc cref="IEfDal"/>
	public class EfDal : IEfDal, IDatabaseDal
	{
		/// <summary>
		/// Supplied by the caller; nothing here disposes it, only the transaction opened through
		/// it.
		/// </summary>
		private DbContext context;
		/// <summary>
		/// Null when no transaction is open; reset to null after every commit, rollback or dispose
		/// so a new one can be opened.
		/// </summary>
		private IDbContextTransaction transaction;

		/// <inheritdoc cref="IEfDal.Context"/>
		public DbContext Context => context;

		/// <inheritdoc />
		object IDatabaseDal.DbContext => context;

		/// <inheritdoc cref="IEfDal.DatabaseName"/>
		public string DatabaseName => context.Database.GetDbConnection().Database;

		/// <inheritdoc />
		public FlushMode DefaultFlushMode { get; set; }

		/// <inheritdoc />
		public EfDal(DbContext context)
		{
			this.context = context;
		}

		/// <inheritdoc />
		public void OpenTransaction()
		{
			// A second open while one is current does nothing, so nested callers share the outer
			// transaction.
			if (transaction == null)
			{
				transaction = context.Database.BeginTransaction();
			}
		}

		/// <inheritdoc />
		public async Task OpenTransactionAsync(CancellationToken cancellationToken = default)
		{
			if (transaction == null)
			{
				transaction = await context.Database.BeginTransactionAsync(cancellationToken).ConfigureAwait(false);
			}
		}

		/// <inheritdoc />
		public void CommitTransaction()
		{
			// Changes are saved before the commit so they belong to the transaction; with no
			// transaction open this is only a save.
			context.SaveChanges();
			if (transaction != null)
			{
				transaction.Commit();
				transaction.Dispose();
				transaction = null;
			}
		}

		/// <inheritdoc />
		public async Task CommitTransactionAsync(CancellationToken cancellationToken = default)
		{
			// Same order as the synchronous commit: save first, then commit and release.
			await context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
			if (transaction != null)
			{
				await transaction.CommitAsync(cancellationToken).ConfigureAwait(false);
				transaction.Dispose();
				transaction = null;
			}
		}

		/// <inheritdoc />
		public void RollbackTransaction()
		{
			if (transaction != null)
			{
				transaction.Rollback();
				transaction.Dispose();
				transaction = null;
			}
		}

		/// <inheritdoc />
		public async Task RollbackTransactionAsync(CancellationToken cancellationToken = default)
		{
			if (transaction != null)
			{
				await transaction.RollbackAsync(cancellationToken).ConfigureAwait(false);
				transaction.Dispose();
				transaction = null;
			}
		}

		/// <inheritdoc />
		public bool IsOpened()
		{
			return transaction != null;
		}

		/// <inheritdoc />
		public bool IsInitialized(object obj, string fieldName)
		{
			throw new NotImplementedException();
		}

		/// <inheritdoc />
		public bool IsInitialized(object obj)
		{
			throw new NotImplementedException();
		}

		/// <inheritdoc />
		public void Initialize(object data, string fieldName)
		{
			throw new NotImplementedException();
		}

		/// <inheritdoc />
		public async Task<bool> TablesExist()
		{
			// Reads the table names of the connection's current schema; DATABASE() is MySQL
			// syntax.
			var tables = await context.Database
				.SqlQuery<string>($"SELECT TABLE_NAME AS Value FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()")
				.ToListAsync().ConfigureAwait(false);
			// True only if every entity type mapped to a table finds its name in that list,
			// ignoring case; types with no table name are skipped, and a model with no tables
			// returns true.
			return context.Model.GetEntityTypes().Select(e => e.GetTableName()).Where(t => t != null)
				.All(t => tables.Contains(t, StringComparer.OrdinalIgnoreCase));
		}

		/// <inheritdoc />
		public void Flush()
		{
			// Sends tracked changes without ending any open transaction.
			context.SaveChanges();
		}

		/// <inheritdoc />
		public async Task FlushAsync()
		{
			await context.SaveChangesAsync().ConfigureAwait(false);
		}

		/// <inheritdoc />
		public void Dispose()
		{
			// Releases only the transaction; the context stays with its owner.
			if (transaction != null)
			{
				transaction.Dispose();
				transaction = null;
			}
		}

		/// <inheritdoc />
		public async ValueTask DisposeAsync()
		{
			if (transaction != null)
			{
				await transaction.DisposeAsync().ConfigureAwait(false);
				transaction = null;
			}
		}
	}
}
