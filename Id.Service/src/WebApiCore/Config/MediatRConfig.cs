/*
 * Registers MediatR with the service collection, scanning the assemblies listed under the
 * "MediatR" assembly group; if the helper returns null for that group, AddMediatR is never called.
 */
using System.Net.Mail;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Id.Common.Configuration;
using MediatR;

namespace Id.Service.WebApiCore.Config {
    public static class MediatRConfig {
        public static void ConfigureServices(IServiceCollection services)
        {
            var assemblyGroupConfigHelper = new AssemblyGroupConfigurationHelper();
            // An empty but non-null result still reaches AddMediatR, with no assemblies given for
            // it to scan.
            var assemblies = assemblyGroupConfigHelper.GetAssembliesFromGroup("MediatR");
            if (assemblies != null)
            {
                services.AddMediatR(config =>
                {
                    foreach (var assembly in assemblies)
                    {
                        config.RegisterServicesFromAssemblies([.. assemblies]);
                    }
                });              
            }
        }
    }
}
