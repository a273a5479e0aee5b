using System;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace Id.Service.WebApiCore.Hosting;

public class BackgroundTaskQueue : IBackgroundTaskQueue
{
    private readonly Channel<Func<BackgroundServiceContext, ValueTask>> queue;


    public BackgroundTaskQueue(int capacity)
    {
        // Capacity should be set based on the expected application load and
        // number of concurrent threads accessing the queue.            
        // BoundedChannelFullMode.Wait will cause calls to WriteAsync() to return a task,
        // which completes only when space became available. This leads to backpressure,
        // in case too many publishers/calls start accumulating.
        var options = new BoundedChannelOptions(capacity)
        {
            FullMode = BoundedChannelFullMode.Wait
        };
        queue = Channel.CreateBounded<Func<BackgroundServiceContext, ValueTask>>(options);
    }

    public async ValueTask QueueBackgroundWorkItemAsync(Func<BackgroundServiceContext, ValueTask> workItem)
    {
        if (workItem == null)
        {
            throw new ArgumentNullException(nameof(workItem));
        }

        await queue.Writer.WriteAsync(workItem).ConfigureAwait(false);
    }

    public async ValueTask<Func<BackgroundServiceContext, ValueTask>> DequeueAsync(CancellationToken cancellationToken)
    {
        return await queue.Reader.ReadAsync(cancellationToken).ConfigureAwait(false);
    }
}
