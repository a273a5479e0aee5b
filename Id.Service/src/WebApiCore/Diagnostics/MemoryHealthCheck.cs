/*
 * Reports managed-heap size against a per-registration byte threshold read from named
 * MemoryCheckOptions. It attaches the allocated bytes and the collection counts of each GC
 * generation as diagnostic data. When nothing is configured for the name, the options default of 1
 * GB applies.
 */
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Id.Service.WebApiCore.Diagnostics
{
    public class MemoryHealthCheck : IHealthCheck
    {
        private readonly IOptionsMonitor<MemoryCheckOptions> options;

        public MemoryHealthCheck(IOptionsMonitor<MemoryCheckOptions> options)
        {
            this.options = options;
        }   // MemoryHealthCheck()


        public string Name => "memory_check";
        public Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
        {
            // A name with no Configure call still returns a default instance, so Threshold falls
            // back to 1 GB.
            MemoryCheckOptions healthCheckOptions = this.options.Get(context.Registration.Name);

            // Passing false reads the current estimate without forcing a garbage collection first.
            var currentAllocated = GC.GetTotalMemory(false);

            // Include GC information in the reported diagnostics.
            IReadOnlyDictionary<string, object> data = new Dictionary<string, object>()
            {
                { "AllocatedBytes", currentAllocated },
                { "Gen0Collections", GC.CollectionCount(0) },
                { "Gen1Collections", GC.CollectionCount(1) },
                { "Gen2Collections", GC.CollectionCount(2) },
            };

            // Strict less-than: with the default threshold of 1073741824 bytes, exactly 1073741824
            // allocated bytes already yields the registration's FailureStatus.
            var status = currentAllocated < healthCheckOptions.Threshold ? HealthStatus.Healthy : context.Registration.FailureStatus;

            return Task.FromResult(new HealthCheckResult(status,
                description: $"Reports degraded status if allocated bytes >= {healthCheckOptions.Threshold} bytes.",
                exception: default,
                data: data));
        }   // CheckHealthAsync()
    }   // MemoryHealthCheck()
}
