/*
 * Opens the resource by issuing a WebRequest for its Uri and returning the response body stream.
 */
using System;
using System.IO;
using System.Net;

namespace Id.Common.Io.Resources;

public class UrlResourceHandler : AbstractResourceHandler
{
    public override Stream GetStream()
    {
        return WebRequest.Create(Uri).GetResponse().GetResponseStream();
    }
}
