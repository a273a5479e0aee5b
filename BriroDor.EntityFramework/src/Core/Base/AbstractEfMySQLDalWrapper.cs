/*
 * Base for tenant-aware wrappers that create the data access layer for one DbContext type.
 * CreateDal asks the subclass for its default context names and hands them to the overload that
 * takes names. GetConnectionString resolves a connection for the wrapper's tenant and those names
 * through the static ConnectionStringProvider.
 */
using System.Collections.Concurrent;
using Id.Common;
using BriroDor.Base;
using BriroDor.EntityFramework.Core;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace BriroDor.EntityFramework.Core.Base;

/// <summary>Default wrapper to handle database connections</summary>
/// <typeparam name="TContext">The database context to use with the connections</typeparam>
public abstract partial class AbstractEfMySqlDalWrapper<TContext> : AbstractDalWrapper where TContext : DbContext, new()
{
	/// <summary>
	/// Static members of a generic class are separate for each closed type, so each TContext gets
	/// its own cache, logger factory and provider setting.
	/// </summary>
	private static ConcurrentDictionary<TenantInfo, string> ConnectionStrings;
	private static ILoggerFactory LoggerFactory;

	public static bool LogEnabled { get; set; } = false;

	/// <summary>Connection string provider</summary>
	public static IConnectionStringProvider ConnectionStringProvider { get; set; } = new ConfigurationConnectionStringProvider();

	static AbstractEfMySqlDalWrapper()
	{
		ConnectionStrings = new ConcurrentDictionary<TenantInfo, string>();
	}

	/// <inheritdoc />
	public AbstractEfMySqlDalWrapper(TenantInfo tenant) : base(tenant)
	{
	}

	/// <inheritdoc />
	protected override ILanteNiaDal CreateDal()
	{
		string[] defaultContextNames = GetDefaultContextNames();
		return CreateDal(defaultContextNames);
	}

	/// <summary>
	/// The default provider tries these names in order, so the preferred name goes first.
	/// </summary>
	protected abstract string[] GetDefaultContextNames();

	private string GetConnectionString(string[] defaultContextNames)
	{
		return ConnectionStringProvider.GetConnectionString(Tenant, defaultContextNames);
	}
}
