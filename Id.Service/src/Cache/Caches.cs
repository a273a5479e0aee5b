/*
 * Maps a tenant to its named FusionCache from the registered IFusionCacheProvider. A null tenant,
 * or one whose name is null or empty, gets the cache named by DefaultTenantCacheName.
 */
using BriroDor.Base;
using Id.Service.Base;
using ZiggyCreatures.Caching.Fusion;

namespace Id.Service.Cache;

public static class Caches
{
	public static readonly string DefaultTenantCacheName = "<DefaultTenant>";

	public static IFusionCache GetCache(TenantInfo tenant)
	{
		var cacheProvider = ServiceProvider.GetRequiredService<IFusionCacheProvider>();
		return cacheProvider.GetCache(GetCacheName(tenant));
	}

	private static string GetCacheName(TenantInfo tenant)
	{
		if(tenant == null || string.IsNullOrEmpty(tenant.Name))
		{
			return DefaultTenantCacheName;
		}

		return tenant.Name;
	}
}
