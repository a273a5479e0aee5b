/*
 * Queue contract for asynchronous work items that receive a BackgroundServiceContext; dequeuing
 * takes a cancellation token.
 */
namespace Id.Service.WebApiCore.Hosting;

public interface IBackgroundTaskQueue
{
    ValueTask QueueBackgroundWorkItemAsync(Func<BackgroundServiceContext, ValueTask> workItem);

    ValueTask<Func<BackgroundServiceContext, ValueTask>> DequeueAsync(CancellationToken cancellationToken);
}
