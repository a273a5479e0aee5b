/*
 * Carries the stopping token and the per-item scoped service provider handed to each queued
 * background work item.
 */
using System;
using System.Threading;

namespace Id.Service.WebApiCore.Hosting
{
    public class BackgroundServiceContext
    {
        internal BackgroundServiceContext()
        {
        }

        public CancellationToken CancellationToken { get; init; }

        public IServiceProvider ServiceProvider { get; init; } = null!;
    }
}
