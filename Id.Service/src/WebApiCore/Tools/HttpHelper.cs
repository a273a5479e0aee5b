/*
 * Holds a static IHttpContextAccessor set by Configure and exposes its current HttpContext. The
 * value is null before Configure runs or when no request is active.
 */
using Microsoft.AspNetCore.Http;

namespace Id.Service.WebApiCore.Tools
{
    public static class HttpHelper
    {
        private static IHttpContextAccessor? Accessor;

        public static void Configure(IHttpContextAccessor httpContextAccessor)
        {
            Accessor = httpContextAccessor;
        }

        public static HttpContext? HttpContext
        {
            get
            {
                return Accessor?.HttpContext;
            }
        }
    }
}
