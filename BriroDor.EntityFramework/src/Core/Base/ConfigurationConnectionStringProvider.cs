/*
 * Resolves a tenant's connection string from the application configuration, trying each default
 * context name in turn and returning the first non-empty match.
 */
using System;
using System.Configuration;
using Id.Common;
using BriroDor.Base;

namespace BriroDor.EntityFramework.Core.Base;

/// <inheritdoc cref="IConnectionStringProvider"/>
public class ConfigurationConnectionStringProvider : IConnectionStringProvider
{
	/// <inheritdoc />
	public string GetConnectionString(TenantInfo Tenant, string[] defaultContextNames)
	{
		foreach (string defaultContextName in defaultContextNames)
		{
			// With tenant t1 and names [Main, Extra], looks up t1_Main and then t1_Extra; an empty
			// tenant name uses the bare names.
			string connectionStringName = string.IsNullOrEmpty(Tenant.Name) ? defaultContextName : Tenant.Name + "_" + defaultContextName;

			string? temp = ConfigurationManager.ConnectionStrings[connectionStringName]?.ConnectionString;

			if (!string.IsNullOrEmpty(temp))
			{
				return temp;
			}
		}

		// Also reached at once when the name array is empty.
		throw new InvalidOperationException("No connection string for tenant " + Tenant.Name);
	}
}
