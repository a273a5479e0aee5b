/*
 * Keeps MemoryCache instances in a concurrent dictionary, creating one lazily per region name,
 * with a null or empty region mapped to one shared generated name. GetInstance asks the
 * Autofac-based factory for an instance under the global cache name.
 */
using System.Runtime.Caching;
using System.Collections.Concurrent;
using Id.Common.Factory;

namespace Id.Service.Base;
public sealed class CachesHandler
{
	public static readonly string GlobalCacheInstanceName = "GlobalCache";
	/// <summary>
	/// Generated once when the type loads, so every empty-region call in a process shares this
	/// region.
	/// </summary>
	private static readonly string DefaultRegionName = Guid.NewGuid().ToString();

	private ConcurrentDictionary<string, MemoryCache> caches;

	public CachesHandler()
	{
		caches = [];
	}


	public bool HasRegion(string region)
	{
		return caches.ContainsKey(GetRegionName(region));
	}

	public MemoryCache GetCache(string region)
	{
		return caches.GetOrAdd(GetRegionName(region), rgn => new MemoryCache(rgn));
	}

	public void ClearRegion(string region)
	{
		MemoryCache cache;
		if (caches.TryGetValue(GetRegionName(region), out cache))
		{
			// Removes the entries but leaves the MemoryCache in the dictionary, so later GetCache
			// calls reuse the same instance.
			Parallel.ForEach(cache.Select(o => o.Key), key => cache.Remove(key));
			GC.Collect();
		}
	}

	private string GetRegionName(string region)
	{
		if (!string.IsNullOrEmpty(region))
		{
			return region;
		}

		return DefaultRegionName;
	}

	public static CachesHandler GetInstance()
	{
		return new AutofacFactory<CachesHandler>().Create(GlobalCacheInstanceName);
	}
}
