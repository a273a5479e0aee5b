/*
 * Exposes one GET endpoint at the TenantServices route, marked AllowAnonymous, that returns tenant
 * names as a list of strings, read from a TenantHelper built with a null string argument.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using Id.Common.Data;
using Id.Common.Exceptions.Data;
using Id.Common.Exceptions.DataProvider;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Security.Base;
using Id.Service.Base;
using Id.Service.Signalr;
using Id.Service.Signalr.Workers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace CalreRex.Info.Service.Impl.Auth
{
    /// <summary>
    /// Tenant services implementation
    /// </summary>
    [ApiController]
    [Route("TenantServices")]
    [ApiExplorerSettings(GroupName = "Connection")]
    public class TenantServices : ControllerBase, Info.Service.Auth.ITenantServices
    {
        [HttpGet]
        [Route("")]
        [AllowAnonymous()]
        public async Task<IList<string>> GetTenants()
        {
            // A new helper is created on every call, and the cast makes the null resolve to the
            // string constructor overload; ToList copies its GetTenants sequence into the IList
            // the method returns.
            return new TenantHelper((string)null).GetTenants().ToList();
        }
    }
}
