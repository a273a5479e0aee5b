using BriroDor.Base;
using Id.Security.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;

namespace Id.Service.Signalr.Support;

/// <summary>
/// Gives a hub method what a service action gets from its HTTP request: the tenant's DAL and the
/// caller's login, both taken from the request that opened the connection.
/// </summary>
public class HubContextHelper
{
    private readonly HubCallerContext context;

    public HubContextHelper(HubCallerContext context)
    {
        this.context = context;
    }

    private HttpContext HttpContext =>
        context.GetHttpContext() ?? throw new InvalidOperationException("The hub connection has no HTTP context");

    /// <summary>
    /// The caller owns the returned wrapper and must dispose it.
    /// </summary>
    public T GetDal<T>(string dalWrapperName) where T : IDalWrapper
    {
        var tenant = HttpContext.RequestServices.GetRequiredService<TenantInfo>();
        return ManagerFactory.GetDalWrapper<T>(dalWrapperName, tenant);
    }

    /// <summary>
    /// The login that UserLoginMiddleware found for the connection request; SecurityException when
    /// there is none.
    /// </summary>
    public UserLogin GetUserLogin()
    {
        return HttpContext.Items["UserLogin"] as UserLogin
            ?? throw new SecurityException("No user login for the hub connection");
    }
}
