/*
 * Checks service health by probing three data stores and then the login path, each in its own
 * try/catch so a failure is recorded and the next check still runs. GetHealth runs the database
 * checks and then the connection check, and returns one HealthReport holding four statuses.
 */
using CalreRex.Data.Base.Business.Rights;
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Solrinex.Manager;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Model.Environment;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using CalreRex.Info.Service.Auth;
using CalreRex.Info.Service.Environment;

namespace CalreRex.Info.Service.Impl.Environment
{
    /// <summary>
    /// The class is marked obsolete in favour of /health, but its GET route stays mapped.
    /// </summary>
    [ApiController]
    [Route("HealthCheckServices")]
    [ApiExplorerSettings(GroupName = "General")]
    [Obsolete("Use /health instead")]
    public class HealthCheckServices : ControllerBase, IHealthCheckServices
    {
        /// <summary>
        /// Each data layer is probed separately, so the report shows which store failed.
        /// </summary>
        private Data.Base.IDalBase dalBase;
        private Data.Solrinex.IDalSolrinex dalSolrinex;
        private Data.Entities.IDalApports dalApports;
        public HealthCheckServices(Data.Base.IDalBase dalBase,
            Data.Solrinex.IDalSolrinex dalSolrinex,
            Data.Entities.IDalApports dalApports)
        {
            this.dalBase = dalBase;
            this.dalSolrinex = dalSolrinex;
            this.dalApports = dalApports;
        }

        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]

        public async Task<HealthReport> GetHealth()
        {
            HealthReport report = new HealthReport();
            await CheckDatabasesAccess(report);
            await CheckUserConnection(report);

            return report;
        }

        private async Task CheckDatabasesAccess(HealthReport report)
        {
            try
            {
                // FirstOrDefaultAsync reads at most one row, which is enough to show the query
                // runs; the row itself is discarded.
                await ManagerFactory.GetManager<IUserManager>().GetQuery(this.dalBase.Dal).FirstOrDefaultAsync();
                report.Add(new HealthStatus("Entities access - base"));
            }
            catch (Exception ex)
            {
                // The failure is recorded with its exception under the same name instead of being
                // thrown, so the remaining probes still run.
                report.Add(new HealthStatus("Entities access - base", ex));
            }
            // SOLRINEX
            try
            {
                await ManagerFactory.GetManager<ICompanyManager>().GetQuery(this.dalSolrinex.Dal).FirstOrDefaultAsync();
                report.Add(new HealthStatus("Entities access - SOLRINEX"));
            }
            catch (Exception ex)
            {
                report.Add(new HealthStatus("Entities access - SOLRINEX", ex));
            }
            // calreRex
            try
            {
                await ManagerFactory.GetManager<IArticleManager>().GetQuery(this.dalApports.Dal).FirstOrDefaultAsync();
                report.Add(new HealthStatus("Entities access - calreRex"));
            }
            catch (Exception ex)
            {
                report.Add(new HealthStatus("Entities access - calreRex", ex));
            }
        }

        private async Task CheckUserConnection(HealthReport report)
        {
            try
            {
                // Any result of ValidateUser is discarded; this check fails only when the call
                // throws.
                await new Id.Common.Factory.AutofacFactory<IMembershipManager>().Create().ValidateUser(this.dalBase, this.dalApports, "#TESTUSER#", "@PASSWORD@");
                report.Add(new HealthStatus("Connection subsystem"));
            }
            catch (Exception ex)
            {
                report.Add(new HealthStatus("Connection subsystem", ex));
            }
        }
    }
}
