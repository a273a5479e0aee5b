/*
 * Declares a key-value cache contract with paired synchronous and asynchronous forms for reading,
 * writing with per-entry options, removing, refreshing, checking and clearing entries; the Try
 * forms also return a flag that tells a miss apart from a stored value.
 */
namespace Id.Caching;

public interface ICache
{
    T Get<T>(string key);
    bool TryGet<T>(string key, out T value);
    Task<T> GetAsync<T>(string key, CancellationToken token = default);
    Task<(bool, T)> TryGetAsync<T>(string key, CancellationToken token = default);
    void Set<T>(string key, T value, CacheEntryOptions options);
    Task SetAsync<T>(string key, T value, CacheEntryOptions options, CancellationToken token = default);
    void Remove(string key);
    Task RemoveAsync(string key, CancellationToken token = default);
    void Refresh(string key);
    Task RefreshAsync(string key, CancellationToken token = default);
    bool HasKey(string key);
    Task<bool> HasKeyAsync(string key, CancellationToken token = default);
    void Clear();
    Task ClearAsync(CancellationToken token = default);
}
