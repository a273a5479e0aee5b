/*
 * Registers the in-memory and optional Redis caching layers and one named FusionCache instance per
 * tenant. ConfigureServices adds the memory cache and a System.Text.Json serializer, and registers
 * a Redis IDistributedCache when CacheType is redis. It then asks TenantHelper for the tenant list
 * and calls CreateCache for each tenant. CreateCache sets shared options and entry defaults, then
 * attaches a Redis second level and a Redis backplane when each is configured. The Redis
 * connection string is read from the Cache.Redis.Connection app setting every time it is needed.
 */
using System.Configuration;
using Id.Service.Base;
using Id.Service.Cache;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Caching.Memory;
using ZiggyCreatures.Caching.Fusion;
using Microsoft.Extensions.Caching.StackExchangeRedis;
using ZiggyCreatures.Caching.Fusion.Backplane.StackExchangeRedis;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ZiggyCreatures.Caching.Fusion.Serialization;
using Id.Service.WebApiCore.Tools;

namespace Id.Service.WebApiCore.Config
{
    public static class FusionCacheConfig
    {

        static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        public static void ConfigureServices(IServiceCollection services)
        {
            Logger.Debug("Initializing caches");

            services.AddMemoryCache();
            // This serializer is what WithRegisteredSerializer in CreateCache resolves for every
            // tenant cache.
            services.AddFusionCacheSystemTextJsonSerializer();
            if (WithCacheRedis())
            {
                Logger.Debug("Cache redis enabled");
                var redisCacheConnection = ConfigurationManager.AppSettings["Cache.Redis.Connection"];
                services.AddStackExchangeRedisCache(opt => { opt.Configuration = redisCacheConnection; });
            }

            TenantHelper tenantHelper = new TenantHelper(null);
            IEnumerable<string> tenants = tenantHelper.GetTenants();

            foreach (var tenant in tenants)
            {
                Logger.Debug($"Creating cache for tenant \"{tenant}\"");
                CreateCache(services, tenant);
                Logger.Debug($"Cache for tenant \"{tenant}\" created");
            }


        }

        /// <summary>
        /// A null or empty tenant name maps to the shared default cache name. For example, tenant
        /// "" becomes Caches.DefaultTenantCacheName, while tenant "alpha" keeps the name "alpha".
        /// </summary>
        private static void CreateCache(IServiceCollection services, string tenant)
        {
            //DefaultTenant
            string fusionCacheName = string.IsNullOrEmpty(tenant) ? Caches.DefaultTenantCacheName : tenant;
            Logger.Debug($"Cache name for tenant \"{tenant}\" : \"{fusionCacheName}\"");

            // An unreachable distributed cache is bypassed for two seconds before being retried.
            // Entries live one minute; after a factory failure, a stale value may be served for up
            // to two hours, with retries throttled to one every thirty seconds. Distributed calls
            // time out after one second (soft) or two seconds (hard). The key prefix keeps entries
            // of the different named caches apart when they share one Redis store.
            var fusionCacheBuilder = services.AddFusionCache(fusionCacheName).WithOptions(options =>
                {
                    options.DistributedCacheCircuitBreakerDuration = TimeSpan.FromSeconds(2);
                    options.FailSafeActivationLogLevel = LogLevel.Debug;
                    options.SerializationErrorsLogLevel = LogLevel.Warning;
                    options.DistributedCacheSyntheticTimeoutsLogLevel = LogLevel.Debug;
                    options.DistributedCacheErrorsLogLevel = LogLevel.Error;
                    options.FactorySyntheticTimeoutsLogLevel = LogLevel.Debug;
                    options.FactoryErrorsLogLevel = LogLevel.Error;
                })
                .WithDefaultEntryOptions(new FusionCacheEntryOptions
                {
                    Duration = TimeSpan.FromMinutes(1),
                    IsFailSafeEnabled = true,
                    FailSafeMaxDuration = TimeSpan.FromHours(2),
                    FailSafeThrottleDuration = TimeSpan.FromSeconds(30),
                    DistributedCacheSoftTimeout = TimeSpan.FromSeconds(1),
                    DistributedCacheHardTimeout = TimeSpan.FromSeconds(2),
                    AllowBackgroundDistributedCacheOperations = true,
                })
                .WithCacheKeyPrefix()
                .WithRegisteredSerializer();
            
            // CACHE REDIS
            if (WithCacheRedis())
            {
                // Each tenant cache gets its own RedisCache instance built from the same
                // connection string, separate from the IDistributedCache registered in
                // ConfigureServices.
                var redisCacheConnection = ConfigurationManager.AppSettings["Cache.Redis.Connection"];
                fusionCacheBuilder.WithDistributedCache(
                    new RedisCache(
                        new RedisCacheOptions() { Configuration = redisCacheConnection }
                    )); // can do without the serializer, passing null (will fallback on the registered serializer, if any)
            }

            // The backplane depends only on CacheBackplane, not on CacheType, so it can be active
            // even when no Redis second level is attached.
            if (WithBackplane())
            {
                var redisCacheConnection = ConfigurationManager.AppSettings["Cache.Redis.Connection"];
                fusionCacheBuilder.WithBackplane(
                    new RedisBackplane(
                        new RedisBackplaneOptions() { Configuration = redisCacheConnection }
                    ));
            }

        }

        private static bool WithCacheRedis()
        {
            var cacheType = ConfigurationHelper.GetString("CacheType");
            // The comparison ignores case, so "Redis" or "REDIS" also enable it; a missing setting
            // gives null and therefore false.
            return "redis".Equals(cacheType, StringComparison.OrdinalIgnoreCase);
        }

        private static bool WithBackplane()
        {
            return ConfigurationHelper.GetBoolean("CacheBackplane", false);
        }



    }
}
