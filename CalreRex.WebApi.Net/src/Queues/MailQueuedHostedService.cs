/*
 * Hands the shared queued hosting base the queue registered under the mail key, together with the
 * scope factory.
 */
using Id.Service.WebApiCore.Hosting;
using Microsoft.Extensions.DependencyInjection;

namespace CalreRex.WebApi.Net.Queues;

public class MailQueuedHostedService(
    [FromKeyedServices("BackgroundTaskQueue.Mail")] IBackgroundTaskQueue taskQueue,
    IServiceScopeFactory scopeFactory)
    : QueuedHostedService(taskQueue, scopeFactory);
