/*
 * Hands the shared queued hosting base the queue keyed for harvest follow-up palette interface
 * work, plus the scope factory.
 */
using Id.Service.WebApiCore.Hosting;
using Microsoft.Extensions.DependencyInjection;

namespace CalreRex.WebApi.Net.Queues;

/// <summary>
/// The key string must exactly match the one used when registering this queue.
/// </summary>
public class HarvestFollowUpPaletteInterfaceQueuedHostedService(
    [FromKeyedServices("BackgroundTaskQueue.HarvestFollowUpPaletteInterface")] IBackgroundTaskQueue taskQueue,
    IServiceScopeFactory scopeFactory)
    : QueuedHostedService(taskQueue, scopeFactory);
