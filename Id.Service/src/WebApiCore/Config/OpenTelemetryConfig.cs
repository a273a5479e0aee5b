/*
 * Sets up OpenTelemetry metrics and tracing under the resource name MetricsService. Metrics come
 * from ASP.NET Core, outgoing HttpClient calls and FusionCache, and are sent to both the console
 * and an OTLP exporter. Traces come only from ASP.NET Core requests and are sent only to the
 * console.
 */
using OpenTelemetry.Exporter;
using OpenTelemetry.Metrics;
using OpenTelemetry.Resources;
using OpenTelemetry.Trace;
using Microsoft.Extensions.DependencyInjection;
using OpenTelemetry.Extensions.Hosting;
using ZiggyCreatures.Caching.Fusion.OpenTelemetry;

namespace Id.Service.WebApiCore.Config
{
    public static class OpenTelemetryConfig
    {
        public static void ConfigureServices(IServiceCollection services)
        {
            services.AddOpenTelemetry()
                    .ConfigureResource(config => config.AddService(serviceName: "MetricsService"))
                    .WithMetrics(metrics =>
                    {
                        metrics.AddAspNetCoreInstrumentation()
                               .AddHttpClientInstrumentation()
                               .AddConsoleExporter((exporterOptions, metricReaderOptions) =>
                               {
                                   // This five-second period applies to the console exporter's own
                                   // reader; the OTLP exporter keeps its own reader settings.
                                   metricReaderOptions.PeriodicExportingMetricReaderOptions.ExportIntervalMilliseconds = 5000;
                               })
                               .AddOtlpExporter()
                               .AddFusionCacheInstrumentation() ; // automatically cache metrics
                    })
                    .WithTracing(tracing =>
                    {
                        tracing.AddAspNetCoreInstrumentation(options =>
                        {
                            options.Filter = (httpContext) =>
                            {
                                // Returning false drops the request from tracing. Deeper segments
                                // under this path also match, but other Swagger files, such as the
                                // JSON document, are still traced.
                                return !httpContext.Request.Path.StartsWithSegments("/swagger/index.html");

                            };
                            options.RecordException = true;
                            // Protocol, response length and exception type are added as span tags;
                            // ContentLength is null when the response declares no length.
                            options.EnrichWithHttpRequest = (activity, request) =>
                                activity.SetTag("requestProtocol", request.Protocol);
                            options.EnrichWithHttpResponse = (activity, response) =>
                                activity.SetTag("responseLength", response.ContentLength);
                            options.EnrichWithException = (activity, exception) =>
                                activity.SetTag("exceptionType", exception.GetType().ToString());
                        })
                            .AddConsoleExporter();
                    });
        }

    }
}
