/*
 * Runs queued background work items one at a time for as long as the host runs. Each pass dequeues
 * a delegate from IBackgroundTaskQueue and creates a fresh DI scope. It wraps that scope's
 * provider and the stopping token in a BackgroundServiceContext, then awaits the item before
 * taking the next. A failing item is logged and the loop goes on.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

using NLog;

namespace Id.Service.WebApiCore.Hosting;

public class QueuedHostedService : BackgroundService
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    public IBackgroundTaskQueue TaskQueue { get; }

    private IServiceScopeFactory scopeFactory;

    public QueuedHostedService(IBackgroundTaskQueue taskQueue, IServiceScopeFactory scopeFactory)
    {
        this.TaskQueue = taskQueue;
        this.scopeFactory = scopeFactory;
    }

    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        Logger.Debug("Queued Hosted Service is running...");

        await BackgroundProcessing(stoppingToken).ConfigureAwait(false);
    }

    private async Task BackgroundProcessing(CancellationToken stoppingToken)
    {
        while (!stoppingToken.IsCancellationRequested)
        {
            // This waits until an item arrives. If stoppingToken is cancelled while waiting, the
            // resulting OperationCanceledException is raised outside the try block, so it ends
            // ExecuteAsync instead of being logged.
            var workItem = await TaskQueue.DequeueAsync(stoppingToken);

            try
            {
                // Each item gets its own scope, so scoped services are not shared between items
                // and are disposed as soon as that item finishes or fails.
                using (var scope = scopeFactory.CreateScope())
                {
                    BackgroundServiceContext context = new BackgroundServiceContext
                    {
                        CancellationToken = stoppingToken,
                        ServiceProvider = scope.ServiceProvider
                    };

                    await workItem(context).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error occurred executing background work.");
            }
        }
    }

    public override async Task StopAsync(CancellationToken stoppingToken)
    {
        Logger.Info("Queued Hosted Service is stopping...");

        await base.StopAsync(stoppingToken).ConfigureAwait(false);
    }
}
