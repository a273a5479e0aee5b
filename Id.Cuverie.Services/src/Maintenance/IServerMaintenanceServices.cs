/*
 * Declares clearing of the server caches, either all of them or those of one user.
 */
using Id.Service.Base;

namespace Id.Cuverie.Services.Maintenance
{
    public interface IServerMaintenanceServices : IService
    {
        Task ClearCaches();
        Task ClearCachesForUser(string user);
    }
}
