/*
 * Lets callers clear cached data for the current tenant, either all of it or one user's entries.
 * Both endpoints first reject callers whose user context level is ApiKeyAuthorized, so an API key
 * alone cannot clear caches. They then clear the user helper's caches for the tenant before
 * touching the shared cache.
 */
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

using Id.Cuverie.Services.Maintenance;
using Id.Cuverie.Info.Business.Security;
using ZiggyCreatures.Caching.Fusion;
using BriroDor.Base;
using Id.Service.Base;
using Id.Security.Base;
using Id.Service.Cache;

namespace Id.Cuverie.Services.Impl.Maintenance
{
	[ApiController]
	[Route("ServerMaintenanceServices")]
	[ApiExplorerSettings(GroupName = "Maintenance")]
	public class ServerMaintenanceServices : ControllerBase, IServerMaintenanceServices
	{
		private TenantInfo tenant;

		public ServerMaintenanceServices(
			TenantInfo tenant)
		{
			this.tenant = tenant;
		}

		#region Server

		[HttpPost]
		[Route("clearcaches/")]
		[SwaggerResponse(200)]
		[SwaggerResponse(403, "If user can't access this option")]
		[SwaggerResponse(405, "Api key or user token is invalid / expired")]
		[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
		public async Task ClearCaches()
		{
			if (UserHelper.CreateUserContext().Level == UserLevel.ApiKeyAuthorized)
			{
				throw new UnauthorizedException();
			}

			// Clears three layers in turn: the user helper caches, this tenant's region in the
			// cache handler singleton, and the tenant's own cache instance.
			UserHelper.ClearCaches(tenant);
			CachesHandler.GetInstance().ClearRegion(tenant.Name);
			await Caches.GetCache(tenant).ClearAsync();
		}

		[HttpPost]
		[Route("clearcaches/{user}")]
		[SwaggerResponse(200)]
		[SwaggerResponse(403, "If user can't access this option")]
		[SwaggerResponse(405, "Api key or user token is invalid / expired")]
		[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
		public async Task ClearCachesForUser(string user)
		{
			if (UserHelper.CreateUserContext().Level == UserLevel.ApiKeyAuthorized)
			{
				throw new UnauthorizedException();
			}
			UserHelper.ClearCaches(tenant);
			// Only entries tagged "user:" followed by the given name are removed; for example,
			// user u42 removes tag "user:u42". The tenant region in the cache handler singleton is
			// left as it was.
			await Caches.GetCache(tenant).RemoveByTagAsync("user:" + user);
		}

		#endregion
	}
}
