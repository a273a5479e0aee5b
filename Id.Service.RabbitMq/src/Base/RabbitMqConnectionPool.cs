/*
 * Hands out RabbitMQ connections for one broker URI from a queue that the first GetConnection
 * fills with MaxConnections connections, holding a semaphore while it does. A connection that
 * fails to open is not retried then; it is counted in missingConnections instead. Later, when the
 * queue is empty, a caller claims one counted slot and opens a fresh connection. ReturnConnection
 * adds a slot back whenever a null or closed connection comes home. A queued connection found
 * closed when taken is disposed, and a new one is opened in its place.
 */
using System.Collections.Concurrent;
using NLog;
using RabbitMQ.Client;

namespace Id.Service.RabbitMq.Base;

public class RabbitMqConnectionPool : IAsyncDisposable
{
    /// <summary>
    /// Idle connections waiting to be handed out; a connection taken by GetConnection is out of the
    /// queue until it is passed to ReturnConnection.
    /// </summary>
    private readonly BlockingCollection<IConnection> connections;

    private readonly ConnectionFactory connectionFactory;
    private readonly SemaphoreSlim initializationSemaphore;
    private volatile bool disposed;
    private volatile bool initialized;
    /// <summary>
    /// Slots with no live connection, changed only through Interlocked; with MaxConnections 5 and
    /// two failed opens at start it begins at 2 while the queue holds 3.
    /// </summary>
    private int missingConnections;

    public RabbitMqConnectionPool(Uri uri)
    {
        connectionFactory = new ConnectionFactory
        {
            Uri = uri,
            AutomaticRecoveryEnabled = true,
        };

        initializationSemaphore = new SemaphoreSlim(1, 1);
        // The collection is unbounded; ReturnConnection keeps it at MaxConnections.
        connections = new BlockingCollection<IConnection>();
    }

    /// <summary>
    /// Init-only, so it must be set in the object initializer; it is read on the first
    /// GetConnection and again on every ReturnConnection.
    /// </summary>
    public int MaxConnections
    {
        get;
        init;
    } = 5;

    public async Task<IConnection> GetConnection(int millisecondsTimeout = -1, CancellationToken cancellationToken = default)
    {
        if (disposed)
        {
            throw new ObjectDisposedException("RabbitMqConnectionPool");
        }

        // Fast path after the first fill; the flag is checked again under the semaphore in
        // InitializePool.
        if (!initialized)
        {
            await InitializePool(cancellationToken);
        }

        // An empty queue with a missing slot means no connection will come back for that slot, so
        // one is opened now instead of waiting.
        if (connections.Count == 0 && TryClaimMissingSlot())
        {
            return await CreateMissingConnection(cancellationToken);
        }

        // Waits up to millisecondsTimeout, where -1 means no limit; on timeout TryTake yields
        // false with a null connection, which the branch below turns into
        // InvalidOperationException.
        if (connections.TryTake(out var connection, millisecondsTimeout, cancellationToken))
        {
            // A queued connection may have dropped while idle; its slot is reused for a new
            // connection, and if that open fails the slot is counted missing and the call throws.
            if (!connection.IsOpen)
            {
                await connection.DisposeAsync();
                connection = await CreateMissingConnection(cancellationToken);
            }

            return connection;
        }
        else if (connection == null)
        {
            throw new InvalidOperationException("Cannot create connection to RabbitMQ instance");
        }

        return connection;
    }

    private async Task InitializePool(CancellationToken cancellationToken)
    {
        await initializationSemaphore.WaitAsync(cancellationToken);
        try
        {
            // Another caller may have filled the pool while this one waited on the semaphore.
            if (!initialized)
            {
                for (var i = 0; i < MaxConnections; i++)
                {
                    var connection = await CreateConnection(cancellationToken);
                    if (connection != null)
                    {
                        connections.Add(connection);
                    }
                    else
                    {
                        // A failed open does not stop the fill; the slot is left for GetConnection
                        // to retry later.
                        Interlocked.Increment(ref missingConnections);
                    }
                }

                // Set even when every open failed, so later calls go through missing slots rather
                // than repeating startup.
                initialized = true;
            }
        }
        finally
        {
            initializationSemaphore.Release();
        }
    }

    /// <summary>
    /// Takes one missing slot only while the count is above zero; the compare-exchange loop stops
    /// two callers from both claiming the last slot. For example, at 1 the winner swaps it to 0 and
    /// the loser then reads 0 and gets false.
    /// </summary>
    private bool TryClaimMissingSlot()
    {
        var missing = Volatile.Read(ref missingConnections);
        while (missing > 0)
        {
            var seen = Interlocked.CompareExchange(ref missingConnections, missing - 1, missing);
            if (seen == missing)
            {
                return true;
            }

            missing = seen;
        }

        return false;
    }

    /// <summary>
    /// Creates a connection for a slot the pool is missing; when that fails the slot stays missing.
    /// </summary>
    private async Task<IConnection> CreateMissingConnection(CancellationToken cancellationToken)
    {
        var created = await CreateConnection(cancellationToken);
        if (created == null)
        {
            Interlocked.Increment(ref missingConnections);
            throw new InvalidOperationException("Cannot create connection to RabbitMQ instance");
        }

        return created;
    }

    /// <summary>
    /// Any exception, cancellation included, is logged and becomes null, so each caller decides how
    /// the slot is counted.
    /// </summary>
    private async Task<IConnection?> CreateConnection(CancellationToken cancellationToken)
    {
        try
        {
            return await connectionFactory.CreateConnectionAsync(cancellationToken);
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Failed to create RabbitMQ connection to {uri}", connectionFactory.Uri.ToString());
            return null;
        }
    }

    public async Task ReturnConnection(IConnection connection, CancellationToken cancellationToken = default)
    {
        if (disposed)
        {
            return;
        }

        if (connection != null && connection.IsOpen)
        {
            // Open connections rejoin the queue up to MaxConnections, and any beyond that are
            // closed and disposed.
            if (connections.Count < MaxConnections)
            {
                connections.Add(connection);
            }
            else
            {
                await connection.CloseAsync(cancellationToken);
                await connection.DisposeAsync();
            }
        }
        else
        {
            // A null or closed connection frees its slot for the next caller that finds the queue
            // empty.
            Interlocked.Increment(ref missingConnections);
        }
    }

    #region Implementation of IAsyncDisposable

    public async ValueTask DisposeAsync()
    {
        await DisposeAsync(true);
        GC.SuppressFinalize(this);
    }

    protected virtual async Task DisposeAsync(bool disposing)
    {
        if (disposed)
        {
            return;
        }

        if (disposing)
        {
            // Drains only the queue; a failure while closing one connection is logged and the loop
            // moves on to the rest.
            while (connections.TryTake(out var connection))
            {
                try
                {
                    if (connection.IsOpen)
                    {
                        await connection.CloseAsync();
                    }

                    await connection.DisposeAsync();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "Failed to close RabbitMQ connection");
                }
            }
        }

        disposed = true;
    }

    #endregion

    private static ILogger Logger = LogManager.GetCurrentClassLogger();
}
