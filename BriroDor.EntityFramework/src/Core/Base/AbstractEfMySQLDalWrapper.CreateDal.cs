using System;
using System.Collections.Concurrent;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace BriroDor.EntityFramework.Core.Base;

public abstract partial class AbstractEfMySqlDalWrapper<TContext>
{
	/// <summary>
	/// Server versions read once per connection string, so only the first dal of a database asks
	/// the server for its version.
	/// </summary>
	private static readonly ConcurrentDictionary<string, ServerVersion> ServerVersions = new();

	/// <summary>
	/// Opens a new TContext on MySQL/MariaDB. The tenant's connection string is looked up once and
	/// kept under a copy of the tenant, so later changes to the caller's TenantInfo do not move it.
	/// </summary>
	protected ILanteNiaDal CreateDal(string[] defaultContextNames)
	{
		if (!ConnectionStrings.TryGetValue(Tenant, out string? connectionString))
		{
			connectionString = GetConnectionString(defaultContextNames);
			ConnectionStrings.TryAdd((TenantInfo)Tenant.Clone(), connectionString);
		}

		var serverVersion = ServerVersions.GetOrAdd(connectionString, ServerVersion.AutoDetect);
		var optionsBuilder = new DbContextOptionsBuilder<TContext>().UseMySql(connectionString, serverVersion);
		if (LogEnabled)
		{
			LoggerFactory ??= Microsoft.Extensions.Logging.LoggerFactory.Create(builder => builder.AddConsole());
			optionsBuilder.UseLoggerFactory(LoggerFactory);
		}

		// The contexts take their options through their DbContextOptions<TContext> constructor.
		var context = (TContext)Activator.CreateInstance(typeof(TContext), optionsBuilder.Options)!;
		return new EfDal(context);
	}
}
