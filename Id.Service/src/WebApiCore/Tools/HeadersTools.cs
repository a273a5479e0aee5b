/*
 * Reads a single header value from HttpRequestHeaders or IHeaderDictionary. It returns null when
 * the header is absent and the value when it is present once. It throws ArgumentException when the
 * header carries several values.
 */
using System.Net.Http.Headers;

using Microsoft.AspNetCore.Http;

namespace Id.Service.WebApiCore.Tools;

public static class HeadersTools
{
    public static string? Get(this HttpRequestHeaders headers, string name)
    {
        if (!headers.TryGetValues(name, out var values)) { return null; }
        if (values.Count() > 1) { throw new ArgumentException("several values set to the header " + name); }

        return values.First();
    }

    public static string? Get(this IHeaderDictionary headers, string name)
    {
        var values = headers[name];
        if (values.Count == 0) { return null; }
        if (values.Count > 1) { throw new ArgumentException("several values set to the header " + name); }

        return values.First();
    }
}
