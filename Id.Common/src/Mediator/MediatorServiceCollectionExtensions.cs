using System;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;

namespace Id.Common.Mediator;

public static class MediatorServiceCollectionExtensions
{
    /// <summary>
    /// Registers the mediator and the command and notification handlers of the configured
    /// assemblies.
    /// </summary>
    public static IServiceCollection AddMediator(this IServiceCollection services, Action<MediatorConfiguration> configure)
    {
        var configuration = new MediatorConfiguration();
        configure(configuration);

        services.AddMediatR(config => config.RegisterServicesFromAssemblies(configuration.Assemblies.ToArray()));
        services.AddTransient<IMediator, Mediator>();
        return services;
    }
}
