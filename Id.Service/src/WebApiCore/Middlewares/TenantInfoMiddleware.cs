/*
 * Sets the TenantInfo name from the request services before the rest of the pipeline runs. The
 * current user's tenant takes precedence; otherwise a non-empty x-ids-tenant-name header is used.
 * When neither is present, the name is left unchanged.
 */
using System.Threading.Tasks;

using Id.Common.Tools;
using BriroDor.Base;
using Id.Security.Base;
using Id.Service.WebApiCore.Tools;

using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Id.Service.WebApiCore.Middlewares
{
    public class TenantInfoMiddleware
    {
        private readonly RequestDelegate next;

        public TenantInfoMiddleware(RequestDelegate next)
        {
            this.next = next;
        }

        public Task Invoke(HttpContext context)
        {
            var tenantInfo = context.RequestServices.GetRequiredService<BriroDor.Base.TenantInfo>();
            var currentUser = LoginValidation.GetCurrentUser();
            string?  tenantName = null;

            if (currentUser?.Tenant != null)
            {
                tenantInfo.Name = currentUser.Tenant.Name;
            }
            else
            {
                // Get throws ArgumentException if this header appears more than once.
                tenantName = context.Request.Headers.Get("x-ids-tenant-name");
                if (!string.IsNullOrEmpty(tenantName))
                {
                    tenantInfo.Name = tenantName;
                }
            }

            return next.Invoke(context);
        }
    }
}
