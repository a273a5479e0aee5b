/*
 * Adds fixed security headers to every response, then calls the next middleware. The headers cover
 * referrer policy, no MIME sniffing, no framing, the XSS filter and HTTPS-only content sources.
 */
using Microsoft.AspNetCore.Http;

namespace Id.Service.WebApiCore.Middlewares;

public sealed class SecurityHttpHeadersMiddleware
{
    private readonly RequestDelegate next;

    public SecurityHttpHeadersMiddleware(RequestDelegate next)
    {
        this.next = next;
    }

    public Task Invoke(HttpContext context)
    {
        // Headers.Add throws if the key is already present. The headers are added before next
        // runs, while the response has not started.
        context.Response.Headers.Add("referrer-policy", "strict-origin-when-cross-origin");
        context.Response.Headers.Add("x-content-type-options", "nosniff");

        context.Response.Headers.Add("x-frame-options", "DENY");
        context.Response.Headers.Add("x-xss-protection", "1; mode=block");

        context.Response.Headers.Add("Content-Security-Policy", "default-src https:");

        return this.next.Invoke(context);
    }
}
