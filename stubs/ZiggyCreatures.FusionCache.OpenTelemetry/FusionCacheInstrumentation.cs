// Stand-in for the ZiggyCreatures.FusionCache.OpenTelemetry package, which no registry serves here:
// subscribes the OpenTelemetry meter provider to the meter that FusionCache itself publishes.
using OpenTelemetry.Metrics;

namespace ZiggyCreatures.Caching.Fusion.OpenTelemetry;

public static class FusionCacheInstrumentationExtensions
{
    public static MeterProviderBuilder AddFusionCacheInstrumentation(this MeterProviderBuilder builder) =>
        builder.AddMeter(FusionCacheDiagnostics.MeterName);
}
