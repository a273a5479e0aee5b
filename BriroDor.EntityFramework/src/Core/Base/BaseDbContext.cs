using Microsoft.EntityFrameworkCore;

namespace BriroDor.EntityFramework.Core.Base;

/// <summary>
/// Base of the model contexts: keeps the errors met when connecting to the database, so the health
/// check can report the last one.
/// </summary>
public abstract class BaseDbContext : DbContext
{
	/// <summary>Connection errors of this context</summary>
	public DbResilientConnectionStrategy DbResilientConnectionStrategy { get; } = new DbResilientConnectionStrategy();

	protected BaseDbContext()
	{
	}

	protected BaseDbContext(DbContextOptions options) : base(options)
	{
	}

	/// <inheritdoc />
	protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
	{
		optionsBuilder.AddInterceptors(DbResilientConnectionStrategy);
	}
}
