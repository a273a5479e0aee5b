/*
 * Implements the cache contract on Redis by storing each entry as a hash with three fields:
 * absolute expiry in UTC ticks, sliding window in ticks, and the JSON-serialized value. Each
 * operation except the internal refresh helpers first makes sure a lazily created, shared
 * connection and database handle exist, and a semaphore lets only one caller create them. Writes
 * store the hash and then give the key a TTL equal to the sooner of the absolute deadline and the
 * sliding window. Reads fetch the fields and, for sliding entries, push the TTL forward before
 * returning the data; Refresh reuses the read path without the data field.
 */
using System.Text.Json;
using System.Runtime.CompilerServices;
using Id.Common.Serialization;
using StackExchange.Redis;

namespace Id.Caching.Impl;

public class RedisCache : ICache
{
    /// <summary>
    /// Hash field names shared by the write path and GetKeysForRead; the read code indexes the
    /// returned values in the order absolute, sliding, data.
    /// </summary>
    private const string KeyAbsoluteExpiration = "absoluteExp";
    private const string KeySlidingExpiration = "slidingExp";
    private const string KeyData = "data";
    /// <summary>
    /// Written in place of a missing expiration; GetExpirations accepts only values above zero, so
    /// -1 reads back as null.
    /// </summary>
    private const long NotPresent = -1L;

    /// <summary>
    /// Used both to serialize in Set and SetAsync and to deserialize in ExtractData, so stored data
    /// round-trips under the same settings; fields are included and the output is unindented.
    /// </summary>
    private static readonly JsonSerializerOptions SerializerOptions = new()
    {
        TypeInfoResolver = new CustomTypeInfoResolver
        {
            IncludePrivateFields = PrivateFieldsInclusion.OnlyInitOnlyFields
        },
        IncludeFields = true, AllowTrailingCommas = true, WriteIndented = false
    };

    /// <summary>
    /// Both fields are volatile because Connect and ConnectAsync read database outside the lock;
    /// database is assigned only after connection, so a non-null database means the connection is
    /// ready.
    /// </summary>
    private volatile IConnectionMultiplexer connection;
    private volatile IDatabase database;
    /// <summary>
    /// A count of one lets a single caller at a time create the connection.
    /// </summary>
    private readonly SemaphoreSlim connectionSemaphore;
    private readonly RedisCacheOptions options;

    public RedisCache(RedisCacheOptions options)
    {
        this.connectionSemaphore = new SemaphoreSlim(1, 1);
        this.options = options;
    }

    public T Get<T>(string key)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));

        Connect();

        // The success flag is ignored, so a missing entry yields default(T) rather than an
        // exception.
        this.RetrieveFromRedis<T>(key, true, out var rawData);

        return rawData;
    }

    public bool TryGet<T>(string key, out T value)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));

        Connect();

        return this.RetrieveFromRedis<T>(key, true, out value);
    }

    public async Task<T> GetAsync<T>(string key, CancellationToken token = default)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));
        token.ThrowIfCancellationRequested();

        // Item2 is the value, or default(T) when the entry is absent.
        return (await this.RetrieveFromRedisAsync<T>(key, true, token).ConfigureAwait(false)).Item2;
    }

    public async Task<(bool, T)> TryGetAsync<T>(string key, CancellationToken token = default)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));
        token.ThrowIfCancellationRequested();

        return await this.RetrieveFromRedisAsync<T>(key, true, token).ConfigureAwait(false);
    }

    public void Set<T>(string key, T value, CacheEntryOptions options)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));
        ArgumentNullException.ThrowIfNull(value, nameof(value));
        ArgumentNullException.ThrowIfNull(options, nameof(options));

        Connect();

        // Anchors a relative expiry: a relative option of 10 minutes at 12:00 gives a deadline of
        // 12:10, stored as UTC ticks.
        var creationTime = DateTimeOffset.Now;

        var absoluteExpiration = GetAbsoluteExpirationFromOptions(creationTime, options);

        // Missing expirations are written as NotPresent so every entry has both expiry fields,
        // which RetrieveFromRedis checks before it treats an entry as found.
        var fields = new HashEntry[]
        {
            new(KeyAbsoluteExpiration, absoluteExpiration?.UtcTicks ?? NotPresent),
            new(KeySlidingExpiration, options.SlidingExpiration?.Ticks ?? NotPresent),
            new(KeyData, JsonSerializer.Serialize(value, SerializerOptions))
        };

        this.database.HashSet(GetKey(key), fields);

        // Example: an absolute deadline in 10 minutes and a sliding window of 2 minutes give a TTL
        // of 2 minutes; with neither option the result is null and no TTL is set.
        var absExp = GetExpirationInTicks(DateTimeOffset.Now, absoluteExpiration, options.SlidingExpiration);

        if (absExp != null)
        {
            // The TTL applies to the whole hash, so Redis drops the value and its expiry fields
            // together.
            this.database.KeyExpire(GetKey(key), new TimeSpan(absExp.Value));
        }
    }

    public async Task SetAsync<T>(string key, T value, CacheEntryOptions options, CancellationToken token = default)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));
        ArgumentNullException.ThrowIfNull(value, nameof(value));
        ArgumentNullException.ThrowIfNull(options, nameof(options));
        token.ThrowIfCancellationRequested();

        await this.ConnectAsync(token).ConfigureAwait(false);

        var creationTime = DateTimeOffset.Now;
        var absoluteExpiration = GetAbsoluteExpirationFromOptions(creationTime, options);

        var fields = new HashEntry[]
        {
            new(KeyAbsoluteExpiration, absoluteExpiration?.UtcTicks ?? NotPresent),
            new(KeySlidingExpiration, options.SlidingExpiration?.Ticks ?? NotPresent),
            new(KeyData, JsonSerializer.Serialize(value, SerializerOptions))
        };

        await this.database.HashSetAsync(GetKey(key), fields).ConfigureAwait(false);

        // Uses the same TTL rule as Set: the smaller of the time to the absolute deadline and the
        // sliding window.
        var absExp = GetExpirationInTicks(DateTimeOffset.Now, absoluteExpiration, options.SlidingExpiration);

        if (absExp != null)
        {
            await this.database.KeyExpireAsync(GetKey(key), new TimeSpan(absExp.Value)).ConfigureAwait(false);
        }
    }

    public void Remove(string key)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));

        Connect();

        this.database.KeyDelete(GetKey(key));
    }

    public async Task RemoveAsync(string key, CancellationToken token = default)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));
        token.ThrowIfCancellationRequested();

        await this.ConnectAsync(token).ConfigureAwait(false);

        await this.database.KeyDeleteAsync(GetKey(key)).ConfigureAwait(false);
    }

    public void Refresh(string key)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));

        // Reading without the data field only re-applies the sliding TTL; the stored value is left
        // as it is and nothing is deserialized.
        this.RetrieveFromRedis<object>(key, false, out _);
    }

    public async Task RefreshAsync(string key, CancellationToken token = default)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));
        token.ThrowIfCancellationRequested();

        await this.RetrieveFromRedisAsync<object>(key, false, token).ConfigureAwait(false);
    }

    public bool HasKey(string key)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));

        Connect();

        return this.database.KeyExists(GetKey(key));
    }

    public async Task<bool> HasKeyAsync(string key, CancellationToken token = default)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));
        token.ThrowIfCancellationRequested();

        await this.ConnectAsync(token).ConfigureAwait(false);

        return await this.database.KeyExistsAsync(GetKey(key)).ConfigureAwait(false);
    }

    public void Clear()
    {
        Connect();

        // Keys are scanned on the first endpoint only, matching the pattern "#InstanceName#*", and
        // deleted one at a time.
        var endPoints = this.connection.GetEndPoints();
        var keys = this.connection.GetServer(endPoints.First()).Keys(pattern: this.GetKey("*"));

        foreach (var k in keys)
        {
            this.database.KeyDelete(k);
        }
    }

    public async Task ClearAsync(CancellationToken token = default)
    {
        token.ThrowIfCancellationRequested();

        await this.ConnectAsync(token).ConfigureAwait(false);

        var endPoints = this.connection.GetEndPoints();
        var keys = this.connection.GetServer(endPoints.First()).KeysAsync(pattern: this.GetKey("*")).ConfigureAwait(false);

        // Each key is deleted as the async enumeration yields it, before the next one is read.
        await foreach (var key in keys)
        {
            await this.database.KeyDeleteAsync(key).ConfigureAwait(false);
        }
    }

    #region Helpers

    /// <summary>
    /// With InstanceName "app" and key "user" this gives "#app#user"; a null InstanceName gives
    /// "##user", because C# concatenates null as an empty string.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private string GetKey(string key) => "#" + options.InstanceName + "#" + key;

    /// <summary>
    /// Double-checked lock: the unlocked check keeps the common path free of the semaphore, and the
    /// second check stops a caller that waited from connecting again after another caller finished.
    /// If DoConnect throws, database stays null and the semaphore is released, so a later call
    /// tries again.
    /// </summary>
    private void Connect()
    {
        if (this.database != null)
        {
            return;
        }

        this.connectionSemaphore.Wait();

        try
        {
            if (this.database == null)
            {
                this.DoConnect();
                this.database = this.connection.GetDatabase();
            }
        }
        finally
        {
            this.connectionSemaphore.Release();
        }
    }

    private void DoConnect()
    {
        // Source order: a factory takes precedence, then ConfigurationOptions, then the
        // Configuration string.
        if (this.options.ConnectionMultiplexerFactory is null)
        {
            if (this.options.ConfigurationOptions is not null)
            {
                this.connection = ConnectionMultiplexer.Connect(this.options.ConfigurationOptions);
            }
            else
            {
                this.connection = ConnectionMultiplexer.Connect(this.options.Configuration);
            }
        }
        else
        {
            // Blocks the calling thread until the factory's task completes.
            this.connection = this.options.ConnectionMultiplexerFactory().GetAwaiter().GetResult();
        }
    }

    private async Task ConnectAsync(CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        if (this.database != null)
        {
            return;
        }

        // This wait is outside the try block, so a cancellation here throws before the semaphore
        // is held and no Release runs.
        await this.connectionSemaphore.WaitAsync(token).ConfigureAwait(false);
        try
        {
            if (this.database == null)
            {
                await this.DoConnectAsync().ConfigureAwait(false);
                this.database = this.connection.GetDatabase();
            }
        }
        finally
        {
            this.connectionSemaphore.Release();
        }
    }

    private async Task DoConnectAsync()
    {
        if (this.options.ConnectionMultiplexerFactory is null)
        {
            if (this.options.ConfigurationOptions is not null)
            {
                this.connection = await ConnectionMultiplexer.ConnectAsync(this.options.ConfigurationOptions).ConfigureAwait(false);
            }
            else
            {
                this.connection = await ConnectionMultiplexer.ConnectAsync(this.options.Configuration).ConfigureAwait(false);
            }
        }
        else
        {
            this.connection = await this.options.ConnectionMultiplexerFactory().ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Returns true only when both expiry fields and the data field are present; the TTL is
    /// refreshed whenever both expiry fields exist, even if data is missing or was not requested.
    /// </summary>
    private bool RetrieveFromRedis<T>(string key, bool withData, out T value)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));

        this.Connect();

        var keys = GetKeysForRead(withData);

        var values = this.database.HashGet(GetKey(key), keys);

        // For an absent key, HashGet returns a null for every requested field, so this branch is
        // skipped and a miss is reported.
        if (values.Length >= 2 && values[0].HasValue && values[1].HasValue)
        {
            var expirations = GetExpirations(values);
            Refresh(key, expirations);

            if (withData && values.Length == 3 && values[2].HasValue)
            {
                value = ExtractData<T>(values[2]);
                return true;
            }
        }

        value = default!;
        return false;
    }

    private async Task<(bool, T)> RetrieveFromRedisAsync<T>(string key, bool withData, CancellationToken token)
    {
        ArgumentNullException.ThrowIfNull(key, nameof(key));
        token.ThrowIfCancellationRequested();

        await this.ConnectAsync(token).ConfigureAwait(false);

        var keys = this.GetKeysForRead(withData);
        var values = await this.database.HashGetAsync(GetKey(key), keys).ConfigureAwait(false);

        // Only the array length is checked here; GetExpirations turns each null field into a null
        // expiry, so for an absent key RefreshAsync finds no sliding value and changes nothing.
        if (values.Length >= 2)
        {
            var expirations = GetExpirations(values);
            await RefreshAsync(key, expirations, token).ConfigureAwait(false);

            if (withData && values.Length == 3 && values[2].HasValue)
            {
                return (true, ExtractData<T>(values[2]));
            }
        }

        return (false, default!);
    }

    private T ExtractData<T>(RedisValue redisValue)
    {
        // The implicit conversion yields null for a Redis null, which maps to default(T) instead
        // of reaching the deserializer.
        string? str = redisValue;
        return str == null ? default! : JsonSerializer.Deserialize<T>(str, SerializerOptions)!;
    }

    private RedisValue[] GetKeysForRead(bool withData)
    {
        // Length is 2 for refresh-only reads and 3 when data is wanted; callers index the result
        // in this order.
        var keys = new RedisValue[2 + (withData ? 1 : 0)];
        keys[0] = KeyAbsoluteExpiration;
        keys[1] = KeySlidingExpiration;
        if (withData) keys[2] = KeyData;

        return keys;
    }

    private (DateTimeOffset? absolute, TimeSpan? sliding) GetExpirations(RedisValue[] values)
    {
        if (values.Length < 2)
        {
            throw new ArgumentException("Invalid redis values, no expirations found");
        }

        var expirations = (new DateTimeOffset?(), new TimeSpan?());
        // Casting a Redis null gives null, and the > 0 pattern also rejects NotPresent, so both
        // cases leave the expiry null.
        var value = (long?) values[0];

        if (value is > 0)
        {
            // The ticks are read as UTC because Set stored UtcTicks.
            expirations.Item1 = new DateTimeOffset(value.Value, TimeSpan.Zero);
        }

        value = (long?) values[1];

        if (value is > 0)
        {
            expirations.Item2 = new TimeSpan(value.Value);
        }

        return expirations;
    }

    private void Refresh(string key, (DateTimeOffset? absolute, TimeSpan? sliding) expirations)
    {
        // Entries with only an absolute expiry keep the TTL set at write time; only sliding
        // entries are extended on access.
        if (expirations.sliding is not null)
        {
            var expiration = this.GetExpirationTimeSpan(expirations);
            this.database.KeyExpire(GetKey(key), expiration);
        }
    }

    private async Task RefreshAsync(string key, (DateTimeOffset? absolute, TimeSpan? sliding) expirations, CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        if (expirations.sliding is not null)
        {
            var expiration = this.GetExpirationTimeSpan(expirations);
            await this.database.KeyExpireAsync(GetKey(key), expiration).ConfigureAwait(false);
        }
    }

    private TimeSpan? GetExpirationTimeSpan((DateTimeOffset? absolute, TimeSpan? sliding) expirations)
    {
        if (expirations.absolute is not null)
        {
            // Example: an absolute deadline 1 minute away and a sliding window of 2 minutes give a
            // TTL of 1 minute, so sliding never moves an entry past its absolute deadline.
            var timeSpanToAbsoluteExpiration = expirations.absolute - DateTimeOffset.Now;
            return timeSpanToAbsoluteExpiration <= expirations.sliding
                ? timeSpanToAbsoluteExpiration
                : new TimeSpan(expirations.sliding!.Value.Ticks);
        }

        return new TimeSpan(expirations.sliding!.Value.Ticks);
    }

    /// <summary>
    /// A relative expiry takes precedence over a fixed AbsoluteExpiration when both are set.
    /// </summary>
    private DateTimeOffset? GetAbsoluteExpirationFromOptions(DateTimeOffset creation, CacheEntryOptions options)
    {
        if (options.AbsoluteExpirationRelativeToNow is not null)
        {
            return creation + options.AbsoluteExpirationRelativeToNow.Value;
        }
        
        return options.AbsoluteExpiration;
    }

    /// <summary>
    /// Returns null when neither expiry is set, which the callers take to mean no TTL.
    /// </summary>
    private long? GetExpirationInTicks(DateTimeOffset creation, DateTimeOffset? absoluteExpiration,
        TimeSpan? slidingExpiration)
    {
        if (absoluteExpiration is not null && slidingExpiration is not null)
        {
            return Math.Min((absoluteExpiration.Value - creation).Ticks, slidingExpiration.Value.Ticks);
        }

        if (absoluteExpiration is not null)
        {
            return (absoluteExpiration.Value - creation).Ticks;
        }

        return slidingExpiration?.Ticks;
    }

    #endregion
}
