using Id.Service.Base;
using Id.Security.Base;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Configuration;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Connection
{
    public interface ITenantServices : IService
    {
        Task<IList<string>> GetTenants();
    }
}
