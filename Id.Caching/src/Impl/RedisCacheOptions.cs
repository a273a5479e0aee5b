/*
 * Holds the connection settings and key prefix that RedisCache reads when it first connects and
 * builds keys.
 */
using StackExchange.Redis;

namespace Id.Caching.Impl;

public class RedisCacheOptions
{
    public string? Configuration { get; set; }

    public ConfigurationOptions? ConfigurationOptions { get; set; }

    public string? InstanceName { get; set; }

    public Func<Task<IConnectionMultiplexer>>? ConnectionMultiplexerFactory { get; set; }
}
