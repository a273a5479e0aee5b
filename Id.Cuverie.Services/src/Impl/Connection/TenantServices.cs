/*
 * Lists tenant names without requiring a login. It scans the application's configured connection
 * strings for names that end in _Entities and strips that suffix to get each name.
 */
using Id.Cuverie.Services.Connection;
using Id.Security.Base;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Configuration;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Impl.Connection
{
    [ApiController]
    [Route("TenantServices")]
    [ApiExplorerSettings(GroupName = "Connection")]
    public class TenantServices : ControllerBase, ITenantServices
    {
        #region Constants
        private static readonly string EntitiesSuffix = "_Entities";
        #endregion Constants

        [HttpGet]
        [Route("")]
        [AllowAnonymous]
        public async Task<IList<string>> GetTenants()
        {
            IList<string> tenants = new List<string>();

            // The list always starts with an empty entry, placed before any tenant found in the
            // configuration.
            tenants.Add("");

            ConnectionStringSettingsCollection settings = ConfigurationManager.ConnectionStrings;
            for (int i = 0; i < settings.Count; i++)
            {
                ConnectionStringSettings currentSettings = settings[i];
                if (currentSettings.Name.EndsWith(EntitiesSuffix))
                {
                    // For example, a connection string named North_Entities yields the tenant
                    // North; names without the suffix are skipped.
                    tenants.Add(currentSettings.Name.Substring(0, currentSettings.Name.Length - EntitiesSuffix.Length));
                }
            }

            return tenants;
        }
    }
}
