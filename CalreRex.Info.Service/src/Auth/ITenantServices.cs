using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Auth
{
    /// <summary>
    /// Web service de gestion des Tenants.
    /// </summary>
    public interface ITenantServices : IService
    {
        /// <summary>
        /// Renvoie la liste des tenants actuellement gérés par l'API.
        /// </summary>
        /// <returns>Liste des tenants.</returns>
        Task<IList<string>> GetTenants();
    }
}
