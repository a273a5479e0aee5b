/*
 * Maps region names to MemoryCache objects, creating each with default options on first use. Null
 * or empty regions share one name, a GUID generated once when the type is initialized, so it
 * differs between process runs.
 */
using Id.Common.Factory;

using Microsoft.Extensions.Caching.Memory;

using System;
using System.Collections.Concurrent;

namespace Id.Caching.Impl
{
    public class InMemoryCachesHolder
    {
        public static readonly string GlobalCacheInstanceName = "InMemoryGlobalCache";
        static readonly string DefaultRegionName = Guid.NewGuid().ToString();

        public InMemoryCachesHolder()
        {
            caches = new();
        }
        readonly ConcurrentDictionary<string, MemoryCache> caches;

        public MemoryCache GetCache(string region)
        {
            return caches.GetOrAdd(GetRegionName(region), (rgn) =>
            {
                var options = new MemoryCacheOptions();
                return new MemoryCache(options);
            });
        }

        string GetRegionName(string region)
        {
            return string.IsNullOrEmpty(region) ? DefaultRegionName : region;
        }

        public static InMemoryCachesHolder GetInstance()
        {
            // Callers reach the same MemoryCache for a region only when the factory returns the
            // same holder for this name.
            return new AutofacFactory<InMemoryCachesHolder>().Create(GlobalCacheInstanceName);
        }
    }
}
