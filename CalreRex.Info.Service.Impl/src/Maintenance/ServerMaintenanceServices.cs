using CalreRex.Data.Base.Model;
using CalreRex.Info.Service.Maintenance;
using BriroDor.Base;
using Id.Security.Base;
using Id.Service.Cache;
using CalreRex.Info.Business.Security;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Id.Service.Base;

namespace CalreRex.Info.Service.Impl.Maintenance;

/// <summary>
/// Cache maintenance runs per tenant, using the TenantInfo injected for the request.
/// </summary>
[ApiController]
[Route("ServerMaintenanceServices")]
[ApiExplorerSettings(GroupName = "Maintenance")]

public class ServerMaintenanceServices : ControllerBase, IServerMaintenanceServices
{
    #region  members

    private TenantInfo tenant;
    #endregion

    #region CTOR

    /// <summary>
    /// Provide service for ServerMaintenanceServices
    /// </summary>
    public ServerMaintenanceServices(TenantInfo tenant)
    {
        this.tenant = tenant;
    }

    #endregion

    #region Methods
    /// <summary>
    /// Clear the caches
    /// </summary>
    /// <response code="200">If the result available.</response>
    /// <response code="405">Api key or user token is invalid / expired.</response>
    /// <response code="500">Error happened in request treatment</response>
    [HttpPost]
    [Route("clearcaches/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(403, "If user can't access this option")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task ClearCaches()
    {
        // Callers at TECHNICAL level are refused and every other level may clear caches, so the
        // check blocks exactly one level.
        if (UserHelper.CreateUserContext().Level == UserLevel.TECHNICAL)
        {
            throw new UnauthorizedException();
        }
        // User data held by UserHelper is cleared first, then the tenant's shared cache, so both
        // layers are emptied on one call.
        UserHelper.ClearCaches(tenant);
        await Caches.GetCache(tenant).ClearAsync();
    }

    /// <summary>
    /// Clear the caches of a user
    /// </summary>
    /// <param name="user">The user whose cached entries are removed</param>
    /// <response code="200">If the result available.</response>
    /// <response code="405">Api key or user token is invalid / expired.</response>
    /// <response code="500">Error happened in request treatment</response>
    [HttpPost]
    [Route("clearcaches/{user}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(403, "If user can't access this option")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task ClearCachesForUser(string user)
    {
        if (UserHelper.CreateUserContext().Level == UserLevel.TECHNICAL)
        {
            throw new UnauthorizedException();
        }
        UserHelper.ClearCaches(tenant);
        // Only entries tagged "user:" plus the given user are dropped from the shared cache. For
        // user "abc" the tag is "user:abc". UserHelper's caches are still cleared for the whole
        // tenant.
        await Caches.GetCache(tenant).RemoveByTagAsync("user:" + user);
    }

    #endregion
}
