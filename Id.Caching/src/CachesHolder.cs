/*
 * Hands out one ICache per region name for the process through a single static instance, creating
 * each cache on first request. The backing kind comes from the CacheType app setting when the
 * cache is created, so a region keeps the kind it was built with even if the setting changes
 * later.
 */
using Id.Caching.Impl;
using Id.Common.Tools;

using System;
using System.Collections.Concurrent;
using System.Configuration;

namespace Id.Caching
{
    public sealed class CachesHolder
    {
        public static CachesHolder GetInstance()
        {
            return Instance;
        }

        static readonly string DefaultRegionName = "<DefaultRegion>";

        static CachesHolder Instance = new CachesHolder();

        private CachesHolder()
        {
            caches = new();
        }

        ConcurrentDictionary<string, ICache> caches;

        enum CacheImplKind
        {
            InMemory,
            Redis,
        }

        public ICache GetCache(string region)
        {
            // A null region maps to "<DefaultRegion>". Under a race, GetOrAdd may run the factory
            // more than once but keeps only one cache per region.
            return caches.GetOrAdd(region ?? DefaultRegionName, (rgn) =>
            {
                return CreateCache(rgn);
            });
        }

        ICache CreateCache(string region)
        {
            var kind = GetCacheKind();
            return kind switch
            {
                CacheImplKind.InMemory => new InMemoryCache(CreateInMemoryCacheOptions(region)),
                CacheImplKind.Redis => new RedisCache(CreateRedisCacheOptions(region)),
                _ => throw new ArgumentException("Unkown cache type;"),
            };
        }

        CacheImplKind GetCacheKind()
        {
            var cacheKind = ConfigurationManager.AppSettings["CacheType"];
            // A missing or empty CacheType setting falls back to the in-memory kind.
            if (string.IsNullOrEmpty(cacheKind))
                return CacheImplKind.InMemory;
            return EnumHelper.ToEnum<CacheImplKind>(cacheKind);
        }

        InMemoryCacheOptions CreateInMemoryCacheOptions(string region)
        {
            return new InMemoryCacheOptions
            {
                RegionName = region,
            };
        }

        RedisCacheOptions CreateRedisCacheOptions(string region)
        {
            // Read each time a Redis region is created, and the region name becomes the instance
            // name.
            var connection = ConfigurationManager.AppSettings["Cache.Redis.Connection"];
            return new RedisCacheOptions
            {
                InstanceName = region,
                Configuration = connection,
            };
        }
    }
}
