/*
 * Answers a GET on the health route with a HealthReport built by probing two subsystems in turn: a
 * read through the cistern manager's query on the injected data layer, then a user validation
 * through a membership manager. Each probe catches its own exception and records it as a failed
 * HealthStatus, so the endpoint still returns a report when a probe throws. A probe that completes
 * adds a status carrying only its label.
 */
using System;
using System.Configuration;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Environment;
using Id.Cuverie.Services.Auth;
using Id.Cuverie.Services.Environment;
using Id.Common.Factory;
using BriroDor.Base;
using Id.Service.Base;

using Microsoft.AspNetCore.Mvc;

using Swashbuckle.AspNetCore.Annotations;
using Id.Common.Query;

namespace Id.Cuverie.Services.Impl.Environment
{
    [ApiController]
    [Route("HealthCheckServices")]
    [ApiExplorerSettings(GroupName = "General")]

    public class HealthCheckServices : ControllerBase, IHealthCheckServices
    {
        private IDalCuverie dal;
        public HealthCheckServices(IDalCuverie dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("")]
        [SwaggerResponse(200, "Status is returned", null)]
        [SwaggerResponse(500, "Unexpected error", typeof(BusinessError))]
        public async Task<HealthReport> GetHealth()
        {
            HealthReport report = new HealthReport();

            // The probes run one after the other and append to the same report, so the database
            // entry always comes before the connection entry.
            await CheckDatabasesAccess(report);
            await CheckUserConnection(report);

            return report;
        }

        private async Task CheckDatabasesAccess(HealthReport report)
        {
            try
            {
                // The row returned by FirstOrDefaultAsync is discarded. Only whether the query
                // completes without throwing is recorded.
                await ManagerFactory.GetManager<ICisternManager>()
                  .GetQuery(dal.Dal, null).FirstOrDefaultAsync();
                report.Add(new HealthStatus("Entities access - iDCuvepro"));
            }
            catch (Exception ex)
            {
                report.Add(new HealthStatus("Entities access - iDCuvepro", ex));
            }

        }
        private async Task CheckUserConnection(HealthReport report)
        {
            try
            {
                // Credentials are fixed test values, so success means only that the membership
                // manager could be resolved and answered without throwing, not that a login
                // succeeded. The manager is keyed by the (first) LoginType, as UserConnectionServices
                // resolves it.
                string loginType = ConfigurationManager.AppSettings["LoginType"];
                // The key is built from the first comma-separated LoginType entry, trimmed. For
                // example, "External, Internal" gives "ExternalMembershipManager", and a missing
                // or empty setting gives "InternalMembershipManager". A whitespace-only setting
                // passes the empty check, trims to "" and gives "MembershipManager".
                await new AutofacFactory<IMembershipManager>().Create((string.IsNullOrEmpty(loginType) ? "Internal" : loginType.Split(',')[0].Trim()) + "MembershipManager").ValidateUser(dal ,  "#TESTUSER#" , "@PASSWORD@");
                report.Add(new HealthStatus("Connection subsystem"));
            }
            catch (Exception ex)
            {
                report.Add(new HealthStatus("Connection subsystem", ex));
            }

        }
    }
}
