/*
 * Reads startup switches and health-check settings from the classic appSettings section through
 * System.Configuration.ConfigurationManager, not from the IConfiguration passed to Startup. The
 * boolean switches share ReadBoolParameter, and the health-check helpers shape the /health
 * endpoint mapped in Startup.
 */
using System.Configuration;
using ConfigurationManager = System.Configuration.ConfigurationManager;
using Id.Service.WebApiCore.Diagnostics;
using Microsoft.AspNetCore.Diagnostics.HealthChecks;

namespace Id.Cuverie.WebApi.Net;

public static class ConfigurationHelper
{
    public static string[] GetHealthCheckHosts()
    {
        var healthCheckHosts = ConfigurationManager.AppSettings["HealthCheckRequiredHosts"];
        if (string.IsNullOrEmpty(healthCheckHosts))
        {
            return ["localhost"];
        }
        // Both separators are accepted: "a;b,c" gives three hosts. Entries are not trimmed, so "a,
        // b" keeps the leading space on " b".
        return healthCheckHosts.Split([ ',', ';']);
    }

    public static HealthCheckOptions GetHealthCheckOptions(string? tag = null)
    {
        var opts = new HealthCheckOptions
        {
            AllowCachingResponses = false,
        };
        // A missing setting counts as "true", so the detailed response writer is the default. Any
        // value other than "true", compared case-insensitively, keeps the framework's default
        // writer.
        var detailedErrors = ConfigurationManager.AppSettings["DetailedHealthChecksReport"] ?? "true";
        if ("true".Equals(detailedErrors, StringComparison.OrdinalIgnoreCase))
        {
            opts.ResponseWriter = HealthCheckResponseTools.WriteResponse;
        }
        if (!string.IsNullOrEmpty(tag))
        {
            // With a tag, only checks carrying it run. Without one, all registered checks run.
            opts.Predicate = (check) => check.Tags.Contains(tag);
        }

        return opts;
    }

    public static bool WithEnforcedSecurity()
    {
        return ReadBoolParameter("EnforcedSecurity", defaultValue: true);
    }

    public static bool WithRequiredHttps()
    {
        return ReadBoolParameter("RequiredHttps", defaultValue: true);
    }

    public static bool WithSwagger()
    {
        return ReadBoolParameter("Swagger", defaultValue: true);
    }

    public static bool WithTelemetry()
    {
        return ReadBoolParameter("Telemetry", defaultValue: false);
    }

    /// <summary>
    /// A missing or empty value yields the default. Only "false", in any casing, yields false, so
    /// values such as "0" or "no" count as true.
    /// </summary>
    private static bool ReadBoolParameter(string paramName, bool defaultValue)
    {
        var value = ConfigurationManager.AppSettings[paramName];

        if (string.IsNullOrEmpty(value))
        {
            return defaultValue;
        }

        if ("false".Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        return true;
    }
}
