/*
 * Registers a MemoryHealthCheck under a name and, when given, a byte threshold in its named
 * options. Without a threshold, the check uses the MemoryCheckOptions default.
 */
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Generic;

namespace Id.Service.WebApiCore.Diagnostics
{
    public static class MemoryHealthCheckBuilderExtensions
    {
        // By default allocated memory limit = 1 Go

        public static IHealthChecksBuilder AddMemoryHealthCheck(this IHealthChecksBuilder builder, string name,
                                                                HealthStatus? failureStatus = null,
                                                                IEnumerable<string> tags = null,
                                                                long? thresholdInBytes = null)
        {
            // Without an explicit failureStatus, exceeding the threshold reports Degraded rather
            // than Unhealthy.
            builder.AddCheck<MemoryHealthCheck>(name, failureStatus ?? HealthStatus.Degraded, tags);

            // The Configure call is added only for an explicit value. For example, 536870912 makes
            // 512 MB the limit for this registration name.
            if (thresholdInBytes.HasValue == true)
            {
                builder.Services.Configure<MemoryCheckOptions>(name, options =>
                {
                    options.Threshold = thresholdInBytes.Value;
                });
            }   // if

            return builder;
        }   // AddMemoryHealthCheck()
    }   // MemoryHealthCheckBuilderExtensions
}
