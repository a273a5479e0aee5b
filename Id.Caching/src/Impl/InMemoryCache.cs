/*
 * Implements ICache on a MemoryCache shared per region through InMemoryCachesHolder. Every method
 * but Clear and ClearAsync rejects a null key. The async variants do the synchronous work and
 * return a completed task, except ClearAsync, which runs Clear on the thread pool. Entries are
 * stored with Size 1 and the expiry rules copied from CacheEntryOptions.
 */
using Id.Common.Exceptions;

using Microsoft.Extensions.Caching.Memory;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace Id.Caching.Impl
{
    public class InMemoryCache : ICache
    {
        readonly MemoryCache cache;

        public InMemoryCache(InMemoryCacheOptions options)
        {
            cache = InMemoryCachesHolder.GetInstance().GetCache(options.RegionName);
        }

        public T Get<T>(string key)
        {
            ArgumentNullException.ThrowIfNull(key, nameof(key));
            // A missing key yields null, which casts to null for a reference type T but throws for
            // a value type.
            return (T)cache.Get(key);
        }

        public bool TryGet<T>(string key, out T value)
        {
            ArgumentNullException.ThrowIfNull(key, nameof(key));
            return cache.TryGetValue(key, out value);
        }
        public Task<T> GetAsync<T>(string key, CancellationToken token = default)
        {
            ArgumentNullException.ThrowIfNull(key, nameof(key));
            return Task.FromResult(Get<T>(key));
        }

        public Task<(bool, T)> TryGetAsync<T>(string key, CancellationToken token = default)
        {
            ArgumentNullException.ThrowIfNull(key, nameof(key));
            // The tuple is built left to right, so TryGet fills value before it is read into the
            // second element.
            return Task.FromResult((TryGet<T>(key, out var value), value));
        }

        public void Set<T>(string key, T value, CacheEntryOptions options)
        {
            ArgumentNullException.ThrowIfNull(key, nameof(key));
            ArgumentNullException.ThrowIfNull(value, nameof(value));
            ArgumentNullException.ThrowIfNull(options, nameof(options));
            // MemoryCacheEntryOptions rejects zero or negative relative and sliding spans, so such
            // CacheEntryOptions throw here. Size 1 makes each entry count as one unit if the
            // MemoryCache has a size limit, and the holder creates caches without one.
            var opts = new MemoryCacheEntryOptions
            {
                AbsoluteExpiration = options.AbsoluteExpiration,
                AbsoluteExpirationRelativeToNow = options.AbsoluteExpirationRelativeToNow,
                SlidingExpiration = options.SlidingExpiration,
                Size = 1,
            };
            cache.Set(key, value, opts);
        }

        public Task SetAsync<T>(string key, T value, CacheEntryOptions options, CancellationToken token = default)
        {
            ArgumentNullException.ThrowIfNull(key, nameof(key));
            ArgumentNullException.ThrowIfNull(value, nameof(value));
            ArgumentNullException.ThrowIfNull(options, nameof(options));
            Set(key, value, options);
            return Task.CompletedTask;
        }

        public void Remove(string key)
        {
            ArgumentNullException.ThrowIfNull(key, nameof(key));
            cache.Remove(key);
        }

        public Task RemoveAsync(string key, CancellationToken token = default)
        {
            ArgumentNullException.ThrowIfNull(key, nameof(key));
            cache.Remove(key);
            return Task.CompletedTask;
        }

        public void Refresh(string key)
        {
            ArgumentNullException.ThrowIfNull(key, nameof(key));
            // 没有现成的方法.
            cache.Get(key);
        }

        public Task RefreshAsync(string key, CancellationToken token = default)
        {
            ArgumentNullException.ThrowIfNull(key, nameof(key));
            Refresh(key);
            return Task.CompletedTask;
        }

        public bool HasKey(string key)
        {
            ArgumentNullException.ThrowIfNull(key, nameof(key));
            // This lookup also counts as an access, so it renews sliding expiration too.
            return cache.TryGetValue(key, out _);
        }

        public Task<bool> HasKeyAsync(string key, CancellationToken token = default)
        {
            ArgumentNullException.ThrowIfNull(key, nameof(key));
            return Task.FromResult(HasKey(key));
        }

        public void Clear()
        {
            // Empties the whole MemoryCache for this region, and any other InMemoryCache holding
            // the same MemoryCache sees the change.
            cache.Clear();
        }

        public Task ClearAsync(CancellationToken token = default)
        {
            return Task.Run(() => Clear());
        }
    }
}
