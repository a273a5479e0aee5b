/*
 * Replaces the registered EndpointSelector with CustomRequestEndpointSelector, which wraps the
 * framework's default selector.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Routing.Matching;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Id.Service.WebApiCore.Routing;

public static class EndpointSelectorServiceCollectionExtensions
{
    public static IServiceCollection AddCustomRequestEndpointSelector(this IServiceCollection services)
    {
        // The default selector is resolved from a separate collection with only MVC added.
        // Resolving it from services would return the replacement registered below.
        var dupServices = new ServiceCollection();
        dupServices.AddMvc();

        var defaultEndpointSelector = dupServices.BuildServiceProvider().GetRequiredService<EndpointSelector>();
        return services.Replace(ServiceDescriptor.Singleton(typeof(EndpointSelector), sp => new CustomRequestEndpointSelector(defaultEndpointSelector, sp.GetRequiredService<EndpointDataSource>())));
    }
}
