using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Id.Cuverie.Info.Business.Security;
using ZiggyCreatures.Caching.Fusion;
using BriroDor.Base;
using Id.Service.Base;
using Id.Security.Base;
using Id.Service.Cache;

namespace Id.Cuverie.Services.Maintenance
{
    public interface IServerMaintenanceServices : IService
    {
        Task ClearCaches();
        Task ClearCachesForUser(string user);
    }
}
