/*
 * Looks up a document generator report id by name for the "APPORTS" application. Results are
 * cached per tenant, so the HTTP call happens only when the cache has no entry for that report.
 */
using System.Net;
using System.Text.Json;
using CalreRex.Info.Business.External.DocumentGenerator;
using BriroDor.Base;
using Id.Service.Base;
using Id.Service.Caller;
using Id.Service.Cache;
using ZiggyCreatures.Caching.Fusion;

namespace CalreRex.Info.Business.External.DocumentGenerator;

public static class DocumentGeneratorApiCallerExtensions
{
    private const string ApplicationName = "APPORTS";

    /// <summary>
    /// The cache is picked from the current TenantInfo, and the key is "Report_" plus the report
    /// name. InternalGetReportId runs only when that key is missing, and its result is kept for the
    /// duration set by SetDurationMin(60).
    /// </summary>
    public static async Task<int> GetReportId(this DocumentGeneratorApiCaller caller, string reportName)
    {
        var cache = Caches.GetCache(ServiceProvider.GetRequiredService<TenantInfo>());
        var cacheName = $"Report_{reportName}";

        return await cache.GetOrSetAsync(cacheName, async _ => { return await InternalGetReportId(caller, reportName); },
            options =>
            {
                options.SetDurationMin(60);
            });

    }

    /// <summary>
    /// Throws UnknownReportException when the status is not OK or when the returned array is empty.
    /// When several definitions come back, the first one's ReportId is used.
    /// </summary>
    private static async Task<int> InternalGetReportId(this DocumentGeneratorApiCaller caller, string reportName)
    {
        var request = new BasicRequest($"report?applicationName={ApplicationName}&externalReportTypeID={reportName}");

        var result = await caller.Get(request);

        if (result.StatusCode != HttpStatusCode.OK)
            throw new UnknownReportException($"Failed to find report {reportName} for application {ApplicationName}");

        var arrayRequest =
            JsonSerializer.Deserialize<IList<ReportDefinition>>(result.Content);

        if (arrayRequest.Count == 0)
            throw new UnknownReportException($"Failed to find report {reportName} for application {ApplicationName}");

        return arrayRequest.First().ReportId;
    }
}
