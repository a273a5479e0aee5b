using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Connection
{
    public interface ITenantServices : IService
    {
        /// <summary>
        /// Returns tenant names as plain strings, not info objects.
        /// </summary>
        Task<IList<string>> GetTenants();
    }
}
