using System;

namespace Id.Common.Io.Resources;

public static class ResourceHelper
{
    public static string ProtocolDelimiter = "://";

    static public string RemoveProtocol(string resourceName)
    {
        int pos = resourceName.IndexOf(ProtocolDelimiter);
        if (pos < 0)
        {
            return resourceName;
        }

        return resourceName.Substring(pos + ProtocolDelimiter.Length);
    }

    static internal string? GetProtocol(Uri uri)
    {
        if (uri == null)
        {
            return null;
        }

        var ustr = uri.ToString();
        int pos = ustr.IndexOf(ProtocolDelimiter);
        // pos < 1 also rejects a string that starts with the delimiter, so an empty scheme yields
        // null.
        if (pos < 1)
        {
            return null;
        }

        return ustr.Substring(0, pos);
    }
}
