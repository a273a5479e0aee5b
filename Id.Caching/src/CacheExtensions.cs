/*
 * Read-through helpers over ICache look up a key and, on a miss, build the value with the caller's
 * creator and store it under options that are built only at that point.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Id.Caching
{
    public static class CacheExtensions
    {
        public static T GetOrAdd<T>(this ICache cache, string key, Func<string, T> creator, Func<CacheEntryOptions> options)
        {
            // The lookup and the store are separate calls, so concurrent callers that miss
            // together each run creator, and the last Set wins.
            if (!cache.TryGet(key, out T cachedValue))
            {
                cachedValue = creator.Invoke(key);
                cache.Set(key, cachedValue, options.Invoke());
            }
            return cachedValue;
        }

        public static async Task<T> GetOrAddAsync<T>(this ICache cache, string key, Func<string, Task<T>> creator, Func<CacheEntryOptions> options, CancellationToken token = default)
        {
            token.ThrowIfCancellationRequested();
            var (hasFound, value) = await cache.TryGetAsync<T>(key, token).ConfigureAwait(false);
            if (!hasFound)
            {
                value = await creator.Invoke(key).ConfigureAwait(false);
                await cache.SetAsync(key, value, options.Invoke(), token).ConfigureAwait(false);
                return value;
            }
            return value;
        }
    }
}
