/*
 * Gives the shared queued hosting base the queue registered under the general key, with the scope
 * factory passed through unchanged.
 */
using Id.Service.WebApiCore.Hosting;
using Microsoft.Extensions.DependencyInjection;

namespace CalreRex.WebApi.Net.Queues;

public class GeneralQueuedHostedService(
    [FromKeyedServices("BackgroundTaskQueue.General")] IBackgroundTaskQueue taskQueue,
    IServiceScopeFactory scopeFactory)
    : QueuedHostedService(taskQueue, scopeFactory);
