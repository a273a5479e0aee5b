using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Common.Tools
{
    /// <summary>
    /// Key/value cache whose misses may be loaded asynchronously.
    /// </summary>
    public interface ICache<TKey, TValue>
    {
        int Count { get; }

        Task<TValue> Get(TKey key);

        Task Set(TKey key, TValue value);

        ICollection<TValue> GetAll();

        Task SetAll(IDictionary<TKey, TValue> items);

        bool ContainsKey(TKey key);

        Task Remove(TKey key);
    }
}
