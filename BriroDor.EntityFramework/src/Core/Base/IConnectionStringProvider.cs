using BriroDor.Base;

namespace BriroDor.EntityFramework.Core.Base;

/// <summary>
/// Interface for providing connection strings in a multi-tenancy context.
/// Implementations should handle retrieving the appropriate connection string based on the given tenant and context names.
/// </summary>
public interface IConnectionStringProvider
{
    /// <summary>
    /// Retrieves the appropriate connection string for a given tenant and context names.
    /// </summary>
    /// <param name="Tenant">The tenant information for which to retrieve the connection string.</param>
    /// <param name="defaultContextNames">An array of default context names. The provider can use these to determine which connection string to retrieve.</param>
    /// <returns>The appropriate connection string for the given tenant and context names.</returns>
    string GetConnectionString(TenantInfo Tenant, string[] defaultContextNames);
}
