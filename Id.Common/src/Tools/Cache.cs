/*
 * A keyed async cache that loads missing entries through OnMiss. Readers look up the current
 * dictionary without locking. Every write builds a copy under a one-slot semaphore and then swaps
 * the volatile reference, so a reader always sees a complete dictionary. Misses are loaded while
 * the semaphore is held, so only one load, Set, SetAll or Remove runs at a time.
 */
using System.Threading;

namespace Id.Common.Tools
{
    public class Cache<TKey, TValue> : ICache<TKey, TValue> where TKey : class
    {
        /// <summary>
        /// An initial count of 1 makes this an async lock.
        /// </summary>
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1);

        /// <summary>
        /// A published dictionary is never changed; writers replace it.
        /// </summary>
        private volatile IDictionary<TKey, TValue> internalCache =
            new Dictionary<TKey, TValue>();

        public MissMethod OnMiss { get; set; }

        public int Count => internalCache.Count;

        public async Task<TValue> Get(TKey key)
        {
            // A null key throws ArgumentNullException from the dictionary.
            if (internalCache.TryGetValue(key, out var val))
            {
                return val;
            }

            // Without a loader, a miss returns default and stores nothing.
            if (OnMiss == null)
            {
                return default(TValue);
            }

            await semaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                // Checked again after waiting, since another caller may have loaded the key
                // meanwhile. This keeps OnMiss to one call per key until that key is removed.
                if (!internalCache.ContainsKey(key))
                {
                    // If OnMiss throws, nothing is stored and finally still releases the
                    // semaphore; a null or default result is stored like any other value.
                    var missValue = await OnMiss.Invoke(key).ConfigureAwait(false);
                    var copy = new Dictionary<TKey, TValue>(internalCache);
                    copy.Add(key, missValue);
                    internalCache = copy;
                }

                return internalCache[key];
            }
            finally
            {
                semaphore.Release();
            }
        }

        public async Task Set(TKey key, TValue value)
        {
            await semaphore.WaitAsync().ConfigureAwait(false);
            try
            {

                var copy = new Dictionary<TKey, TValue>(internalCache);
                // The indexer replaces an existing value instead of throwing.
                copy[key] = value;
                internalCache = copy;

            }
            finally
            {
                semaphore.Release();
            }
        }

        /// <summary>
        /// Returns the values of the dictionary current at the time of the call; later writes
        /// replace that dictionary and do not show in the result.
        /// </summary>
        public ICollection<TValue> GetAll()
        {
            return internalCache.Values;
        }

        public async Task SetAll(IDictionary<TKey, TValue> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            // Built before the semaphore is taken, so writers wait only for the swap. The old
            // contents are dropped, not merged.
            var cache = new Dictionary<TKey, TValue>();
            foreach (var item in items)
            {
                cache[item.Key] = item.Value;
            }

            await semaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                internalCache = cache;
            }
            finally
            {
                semaphore.Release();
            }
        }

        public bool ContainsKey(TKey key)
        {
            if (key == null)
            {
                // A null key gives false instead of throwing.
                return false;
            }

            return internalCache.ContainsKey(key);
        }

        public async Task Remove(TKey key)
        {
            await semaphore.WaitAsync().ConfigureAwait(false);
            try
            {
                var copy = new Dictionary<TKey, TValue>(internalCache);
                // A missing key leaves the copy as it was.
                copy.Remove(key);
                internalCache = copy;
            }
            finally
            {
                semaphore.Release();
            }
        }

        /// <summary>
        /// The loader for a missing key; its result is stored under that key.
        /// </summary>
        public delegate Task<TValue> MissMethod(TKey key);
    }
}
