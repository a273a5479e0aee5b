using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.OpenApi;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Id.Service.Swagger
{
    /// <summary>
    /// Resolve problems with optional route parameter.
    /// If a route parameter with "?" is declared (ex : {dataFlowId?}) then this one is marked as required and default type to String
    /// when using Swashbuckle.
    ///
    /// This filter reApply the routeParameter (marked with "?") on route operation
    /// </summary>
    public class ReApplyOptionalRouteParameterOperationFilter : IOperationFilter
    {
        private const string CaptureName = "routeParameter";

        /// <summary>
        /// Swashbuckle marks an optional route parameter such as {dataFlowId?} as required. This
        /// makes it optional again and adds a note to its description.
        /// </summary>
        public void Apply(OpenApiOperation operation, OperationFilterContext context)
        {

            // Find the route attribute(s) of the api action
            var routeAttribute = context.MethodInfo.GetCustomAttributes(true)
                .OfType<RouteAttribute>()?.FirstOrDefault(r => r.Template?.Contains("?") ?? false);

            if (routeAttribute == null)
            {
                return;
            }

            // Find a partial matching the pattern {xxx?} (with xxx the pathParameter)
            const string pattern = @"{(?<" + CaptureName + @">\w+)\?}";
            foreach (Match match in Regex.Matches(routeAttribute.Template, pattern))
            {

                // Get parameter name
                string name = match.Groups[CaptureName].Value;

                // find OpenApiParameter
                var param = operation.Parameters.FirstOrDefault(p => p.In == ParameterLocation.Path && p.Name == name) as OpenApiParameter;
                if (param != null)
                {
                    param.AllowEmptyValue = true;
                    if (!String.IsNullOrEmpty(param.Description))
                    {
                        // Separates the added hint from an existing description. Each run of the
                        // filter appends the hint again.
                        param.Description += Environment.NewLine;
                    }
                    param.Description += "Must check \"Send empty value\" to ignore this parameter";
                    param.Required = false;
                    param.AllowEmptyValue = true;
                }
            }
        }

    }
}
