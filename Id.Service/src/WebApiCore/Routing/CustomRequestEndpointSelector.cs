using System.Reflection;
using Id.Common.Introspection;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Routing.Matching;
using Microsoft.AspNetCore.WebUtilities;

namespace Id.Service.WebApiCore.Routing;

/// <summary>
/// This is a custom matcher for controller actions
/// It discards the candidates whose action is not declared by an interface, then runs the default selector
/// This matcher should be performed as a post process action after asp.net mvc has finised its job
/// </summary>
public class CustomRequestEndpointSelector : EndpointSelector
{
    private EndpointSelector defaultEndpointSelector;
    private IDictionary<MethodInfo, bool> validities;

    public CustomRequestEndpointSelector(EndpointSelector defaultEndpointSelector, EndpointDataSource endpointDataSource)
    {
        this.defaultEndpointSelector = defaultEndpointSelector;
        this.validities = new Dictionary<MethodInfo, bool>();
    }

    public async override Task SelectAsync(HttpContext httpContext, CandidateSet candidates)
    {
        for (var i = 0; i < candidates.Count; i++)
        {
            var candidate = candidates[i];
            var actionDescr = candidate.Endpoint.Metadata.GetMetadata<ControllerActionDescriptor>();
            if (actionDescr != null)
            {
                var methodInfo = actionDescr.MethodInfo;
                // Only invalidates, so a candidate already ruled out (e.g. by a route constraint) stays out.
                if (!IsValid(methodInfo))
                {
                    candidates.SetValidity(i, false);
                }
            }
        }

        await defaultEndpointSelector.SelectAsync(httpContext, candidates);
    }

    private bool IsValid(MethodInfo mi)
    {
        lock (validities)
        {
            if (!validities.ContainsKey(mi))
            {
                validities.Add(mi, mi.IsFromInterface());
            }

            return validities[mi];
        }
    }
}
