/*
 * Registers the mediator and its handlers, scanning every assembly listed in the MediatR assembly
 * group of the configuration.
 */
using Id.Common.Configuration;
using Id.Common.Mediator;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;

namespace Id.Service.WebApiCore.Config
{
    public static class MediatorConfig
    {
        /// <summary>
        /// In Configureservices, call the method with services collections: MediatorConfig.ConfigureServices(services); 
        /// </summary>
        /// <param name="services">Services collection</param>
        public static void ConfigureServices(IServiceCollection services) 
        {
            AssemblyGroupConfigurationHelper helper = new AssemblyGroupConfigurationHelper();
            var assemblies = helper.GetAssembliesFromGroup("MediatR");

            // A null group result skips registration entirely, so no mediator is added to the
            // service collection.
            if (assemblies != null)
            {
                services.AddMediator(config =>
                {
                    // Register from assemblies (sections)
                    foreach (Assembly assembly in assemblies)
                    {
                        config.RegisterFromAssembly(assembly);
                    }
                });
            }
        }
    }
}
