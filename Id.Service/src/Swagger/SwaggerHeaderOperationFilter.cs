using System.Text.Json.Nodes;
using Id.Common.Introspection;
using Microsoft.OpenApi;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace Id.Service.Swagger
{
    /// <summary>
    /// Find a <see cref="SwaggerHeaderAttribute"/> on method (service end point) and add it in swagger description 
    /// </summary>
    public class SwaggerHeaderOperationFilter : IOperationFilter
    {
        /// <summary>
        /// Applies the filter to the specified operation using the given context.
        /// </summary>
        /// <param name="operation">The operation to apply the filter to.</param>
        /// <param name="context">The current operation filter context.</param>
        public void Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            // AllowMultiple lets one method declare several headers, each added as its own
            // parameter.
            if (context.MethodInfo.HasAttribute<SwaggerHeaderAttribute>())
            {
                // Operations with no parameters may have a null list, which is created before
                // adding.
                operation.Parameters ??= new List<IOpenApiParameter>();
                var attributes = context.MethodInfo.GetCustomAttributes(typeof(SwaggerHeaderAttribute), true);

                foreach (var attribute in attributes)
                {
                    SwaggerHeaderAttribute header = attribute as SwaggerHeaderAttribute;
                    operation.Parameters.Add(new OpenApiParameter
                    {
                        Name = header.HeaderName,
                        In = ParameterLocation.Header,
                        Description = header.Description,
                        Required = header.IsRequired,
                        Schema = new OpenApiSchema { Type = JsonSchemaType.String, Default = (JsonNode)(header.DefaultValue) }
                    });
                }
            }
        }
    }
}
