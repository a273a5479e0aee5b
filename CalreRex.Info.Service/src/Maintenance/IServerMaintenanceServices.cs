using Id.Security;
using Id.Service.Base;

namespace CalreRex.Info.Service.Maintenance
{
    /// <summary>
    /// Service de maintenance du serveur
    /// </summary>
    public interface IServerMaintenanceServices : IService
    {
        /// <summary>
        /// Supprime les adhérences dans le cache serveur.
        /// </summary>
        Task ClearCaches();

        /// <summary>
        /// Supprime les adhérences dans le cache serveur pour un utilisateur donné.
        /// </summary>
        /// <param name="user">L'utilisateur.</param>
        Task ClearCachesForUser(string user);
    }
}
