/*
 * Keeps one connection pool per broker URI so every caller with the same URI shares its
 * connections; under a race GetOrAdd may build an extra pool, but only one is stored and returned.
 */
using System.Collections.Concurrent;

namespace Id.Service.RabbitMq.Base;

public class RabbitMqConnectionProvider
{
    private readonly ConcurrentDictionary<Uri, RabbitMqConnectionPool> pools;

    public RabbitMqConnectionProvider()
    {
        pools = new ConcurrentDictionary<Uri, RabbitMqConnectionPool>();
    }

    public async Task<RabbitMqConnectionPool> GetConnectionPool(RabbitMqOptions options)
    {
        return await GetConnectionPool(options.Uri);
    }

    public async Task<RabbitMqConnectionPool> GetConnectionPool(Uri uri)
    {
        return pools.GetOrAdd(uri, _ => new RabbitMqConnectionPool(uri));
    }
}
