/*
 * Exercises BackgroundTaskQueue, a bounded queue of work items that take a
 * BackgroundServiceContext, together with QueuedHostedService, which drains it. The tests check
 * first-in first-out order and that a writer waits while the queue is full. They also check that
 * the hosted service keeps going after an item throws and hands each item a provider distinct from
 * the root one.
 */
using Id.Service.WebApiCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Id.Tests.Service;

public class BackgroundTaskQueueTests
{
    [Fact]
    public async Task ItemsComeOutInQueueOrder()
    {
        var queue = new BackgroundTaskQueue(10);
        // Two separate delegate instances, so Assert.Same can tell which one came out.
        Func<BackgroundServiceContext, ValueTask> first = _ => ValueTask.CompletedTask;
        Func<BackgroundServiceContext, ValueTask> second = _ => ValueTask.CompletedTask;

        await queue.QueueBackgroundWorkItemAsync(first);
        await queue.QueueBackgroundWorkItemAsync(second);

        Assert.Same(first, await queue.DequeueAsync(CancellationToken.None));
        Assert.Same(second, await queue.DequeueAsync(CancellationToken.None));
    }

    [Fact]
    public async Task AFullQueueMakesTheWriterWait()
    {
        var queue = new BackgroundTaskQueue(1);
        await queue.QueueBackgroundWorkItemAsync(_ => ValueTask.CompletedTask);

        // The one slot is taken, so this write can't finish until a read frees it; AsTask lets the
        // test observe it.
        var pending = queue.QueueBackgroundWorkItemAsync(_ => ValueTask.CompletedTask).AsTask();
        Assert.False(pending.IsCompleted);

        await queue.DequeueAsync(CancellationToken.None);
        // The five-second limit turns a writer that never resumes into a TimeoutException instead
        // of a hung test.
        await pending.WaitAsync(TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task HostedServiceRunsItemsInAScopeAndSurvivesAFailure()
    {
        var queue = new BackgroundTaskQueue(10);
        var provider = new ServiceCollection().BuildServiceProvider();
        var service = new QueuedHostedService(queue, provider.GetRequiredService<IServiceScopeFactory>());
        var done = new TaskCompletionSource<IServiceProvider>();

        // Both items are queued before the service starts, with the failing one first, so the
        // second runs only if the loop survives the exception.
        await queue.QueueBackgroundWorkItemAsync(_ => throw new InvalidOperationException("failed item"));
        await queue.QueueBackgroundWorkItemAsync(context =>
        {
            done.SetResult(context.ServiceProvider);
            return ValueTask.CompletedTask;
        });

        await service.StartAsync(CancellationToken.None);
        var scoped = await done.Task.WaitAsync(TimeSpan.FromSeconds(5));
        await service.StopAsync(CancellationToken.None);

        // The item's provider differs from the root provider, which is consistent with a scope
        // being created for the item.
        Assert.NotSame(provider, scoped);
    }
}
