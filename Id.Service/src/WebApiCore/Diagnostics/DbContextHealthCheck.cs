/*
 * Checks one database in steps: it finds its named options, gets the request's IInitManager, opens
 * the database service for DalName, verifies the tables, then tests the connection. Each step that
 * yields nothing stops the check with a Degraded result that says which step failed. Only
 * exceptions from the final connection step are reported with the registration's FailureStatus.
 * The check needs a current HttpContext, because the init manager comes from the request scope and
 * not from the check's constructor.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BriroDor.Base;
using BriroDor.Base.Context;
using BriroDor.EntityFramework.Core.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.Options;

namespace Id.Service.WebApiCore.Diagnostics
{
    public class DbContextHealthCheck<DalType> : IHealthCheck where DalType : IDalWrapper
    {
        public string Name { get; set; }

        private readonly IOptionsMonitor<DbContextCheckOptions> options;
        private readonly IHttpContextAccessor httpContextAccessor;

        public DbContextHealthCheck(IOptionsMonitor<DbContextCheckOptions> options, IHttpContextAccessor httpContextAccessor)
        {
            this.options = options;
            this.httpContextAccessor = httpContextAccessor;
        }   // DbContextHealthCheck()



        public async Task<HealthCheckResult> CheckHealthAsync(HealthCheckContext context, CancellationToken cancellationToken = default)
        {
            // The lookup key is the registration name, which matches the named Configure call in
            // AddDbContextHealthCheck.
            var checkOptions = this.options.Get(context.Registration.Name);
            if (checkOptions == null)
            {
                return new HealthCheckResult(HealthStatus.Degraded, $"Cannot find requested option.");
            }   // if

            // Get all needed services
            var initManager = httpContextAccessor.HttpContext.RequestServices.GetService(typeof(IInitManager)) as IInitManager;
            // Resolved from the request scope, so it depends on the TryAddScoped registration made
            // by AddDbContextHealthCheck or on an earlier one.
            if (initManager == null)
            {
                return new HealthCheckResult(HealthStatus.Degraded, $"Init manager service not registered.");
            }

            // A null service means no database service is available for this DalName, and the
            // check stops here.
            var service = await initManager?.GetDatabaseService(checkOptions.DalName);
            if (service == null)
            {
                return new HealthCheckResult(HealthStatus.Degraded, $"Database service {checkOptions.DalName} not available");
            }   // if

            // A database that exists but lacks some expected tables counts as Degraded, even if it
            // would connect.
            var allExist = await service.Dal.TablesExist();
            if (allExist == false)
            {
                return new HealthCheckResult(HealthStatus.Degraded, $"Database is not correctly created. Some tables are missing.");
            }   // if

            // The resilient connection strategy lives on BaseDbContext, so any other context type
            // ends the check here.
            var dbContext = service.Dal.DbContext as BaseDbContext;
            if (dbContext == null)
            {
                return new HealthCheckResult(HealthStatus.Degraded, $"Database context not available");
            }

            // Database tables are OK continue more tests....
            try
            {
                // The strategy's exception list is read so that a failed connection can report the
                // last recorded error. An empty list is reported as "none".
                var exceptionsList = dbContext.DbResilientConnectionStrategy.Exceptions;

                if (dbContext.Database.CanConnect() == false)
                {
                    return new HealthCheckResult(HealthStatus.Degraded, "The database is not available",
                                            data: new Dictionary<string, object>() { { "last-exception", exceptionsList.Count > 0 ? exceptionsList.LastErrorMessage : "none" } });
                }   // if

                // The database is available
                return new HealthCheckResult(HealthStatus.Healthy, "The database is ready to use");
            }
            catch (System.Exception error)
            {
                // Only exceptions from the connection steps reach here. They use the
                // registration's FailureStatus, which is Degraded by default, and carry the
                // exception.
                return new HealthCheckResult(context.Registration.FailureStatus, "Exception when accessing the database", error);
            }   // catch
        }   // CheckHealthAsync()


    }   // DbContextHealthCheck()
}
