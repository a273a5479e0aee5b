/*
 * Registers a database health check for one DalType along with named options that hold the DalName
 * it must open. It also adds a scoped IInitManager if none is registered yet. The registration
 * name links the two, because DbContextHealthCheck looks up its options under that same name each
 * time it runs.
 */
using Microsoft.Extensions.Diagnostics.HealthChecks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using System.Collections.Generic;

namespace Id.Service.WebApiCore.Diagnostics
{
    public static class DbCheckHealthCheckBuilderExtensions
    {
        /// <summary>
        ///     Add the database context health check object
        /// </summary>
        public static IHealthChecksBuilder AddDbContextHealthCheck<DalType>(this IHealthChecksBuilder builder, string name,
                                                                            string dalName,
                                                                            HealthStatus? failureStatus = default,
                                                                            IEnumerable<string> tags = default)
            where DalType : BriroDor.Base.IDalWrapper
        {
            // When failureStatus is not given, exceptions caught inside the check are reported as
            // Degraded instead of the framework default of Unhealthy.
            builder.AddCheck<DbContextHealthCheck<DalType>>(name, failureStatus ?? HealthStatus.Degraded, tags);

            // The options are keyed by the registration name, so each database check needs its own
            // name. If two registrations share a name, both Configure actions run and the later
            // DalName wins.
            builder.Services.Configure<DbContextCheckOptions>(name, options =>
            {
                options.DalName = dalName;
            });
            // The check opens the database through the init manager of the request scope.
            builder.Services.TryAddScoped<BriroDor.Base.Context.IInitManager, BriroDor.Base.Context.InitManager>();

            return builder;
        }   // AddDbContextHealthCheck()
    }   // DbCheckHealthCheckBuilderExtensions
}
