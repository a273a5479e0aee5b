/*
 * Chooses how date and time strings are parsed from the current HTTP request: when the
 * 'x-ids-timezone-handling' header equals 'true' in any letter case, the parsed value keeps its
 * own kind; otherwise, or with no request, it is adjusted to UTC.
 */
using System;
using System.Globalization;
using Id.Service.WebApiCore.Tools;

namespace Id.Service.Serialization;

internal static class ConverterHelper
{
    internal static bool WithTimezonHandling()
    {
        if (HttpHelper.HttpContext == null) return false;

        var timezoneHandlingHeader = HeadersTools.Get(HttpHelper.HttpContext.Request.Headers, "x-ids-timezone-handling");
        if ("true".Equals(timezoneHandlingHeader, StringComparison.OrdinalIgnoreCase))
            return true;
        return false;
    }

    internal static DateTimeStyles GetDateTimeStyles()
    {
        if (WithTimezonHandling() == false) return DateTimeStyles.AdjustToUniversal;
        return DateTimeStyles.RoundtripKind;
    }
}
