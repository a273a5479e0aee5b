/*
 * Configures Swashbuckle's OpenAPI generation and the Swagger UI. ConfigureServices sets the
 * document information, two header-based API-key schemes, filters, grouping and XML documentation
 * files. ConfigureApp serves the JSON and the UI under api-docs. The document name "v1" given in
 * ConfigureGeneralInformations has to match both the {documentName} route placeholder and the UI
 * endpoint "v1/swagger.json". Startup calls ConfigureApp only when the Swagger switch is on.
 */
using Id.Service.Swagger;
using Microsoft.OpenApi;
using Swashbuckle.AspNetCore.SwaggerUI;

namespace Id.Cuverie.WebApi.Net.AppStart;

public static class SwaggerConfig
{
    public static void ConfigureServices(IServiceCollection services)
    {
        services.AddSwaggerGen(c =>
        {
            ConfigureGeneralInformations(c);
            ConfigureSecuritySchemes(c);

            c.UseInlineDefinitionsForEnums();
            // The full type name is used as the schema id, so two classes with the same short name
            // in different namespaces get separate schemas instead of colliding.
            c.CustomSchemaIds(type => type.ToString());
            c.OperationFilter<ReApplyOptionalRouteParameterOperationFilter>();
            c.OperationFilter<SwaggerHeaderOperationFilter>();
            c.SchemaFilter<AttributesSchemaFilter>();
            // Every action is accepted into every document, whatever its name.
            c.DocInclusionPredicate((docName, api) => true);
            // Actions without a group name are grouped under the tag "<default>".
            c.TagActionsBy(api => new List<string> { api.GroupName ?? "<default>" });

            c.OrderActionsBy(apiDesc => apiDesc.GroupName);
            AddXmlCommentsFiles(c);
        });
    }

    public static void ConfigureApp(IApplicationBuilder app)
    {
        app.UseSwagger(c =>
        {
            c.RouteTemplate = "api-docs/{documentName}/swagger.json";
        });

        app.UseSwaggerUI(c =>
        {
            // This relative URL resolves against the api-docs prefix, giving
            // api-docs/v1/swagger.json, which is the path produced by the RouteTemplate above.
            c.SwaggerEndpoint("v1/swagger.json", "API Cuverie");
            c.RoutePrefix = "api-docs";
            // All operation groups start collapsed in the UI.
            c.ConfigObject.DocExpansion = DocExpansion.None;
        });
    }

    private static void ConfigureGeneralInformations(Swashbuckle.AspNetCore.SwaggerGen.SwaggerGenOptions c)
    {
        var assemblyName = "";
        // The version shown is the version of the loaded Id.Cuverie.WebApi.Net assembly. If no
        // such assembly is loaded, the version stays blank.
        var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => x.GetName().Name.Equals("Id.Cuverie.WebApi.Net"));
        if(assembly != null)
        {
            assemblyName = assembly.GetName().Version.ToString();
        }

        c.SwaggerDoc("v1", new OpenApiInfo
        {
            Title = "Cuverie API",
            Description = "Cuverie API<br />Additionnal headers described in <a href=\"../docs/headers.html\">this page</a><br />Pagination support described in <a href=\"../docs/pagination.html\">this page</a><br />Patch definition used by some API is described in <a href=\"../docs/patch.html\">this page</a>",
            Version = assemblyName,
            License = new OpenApiLicense
            {
                Name = "garveVio",
                Url = new Uri("http://www.lantenia.example")
            }
        });
    }

    private static void ConfigureSecuritySchemes(Swashbuckle.AspNetCore.SwaggerGen.SwaggerGenOptions c)
    {
        var apiKeyScheme = new OpenApiSecurityScheme
        {
            Type = SecuritySchemeType.ApiKey,
            Name = "ApiKey",
            Description = "fixed API keys",
            In = ParameterLocation.Header
        };
        c.AddSecurityDefinition("FixedApiKey", apiKeyScheme);

        var apiUserScheme = new OpenApiSecurityScheme
        {
            Type = SecuritySchemeType.ApiKey,
            Name = "UserId",
            Description = "key is provided through login mechanism",
            In = ParameterLocation.Header
        };
        c.AddSecurityDefinition("LoginIdentifier", apiUserScheme);
        // Both schemes sit in one requirement object, which OpenAPI reads as both headers being
        // required together on every operation.
        c.AddSecurityRequirement(document => new OpenApiSecurityRequirement()
        {
            [new OpenApiSecuritySchemeReference("FixedApiKey", document)] = [],
            [new OpenApiSecuritySchemeReference("LoginIdentifier", document)] = []
        });
    }

    private static void AddXmlCommentsFiles(Swashbuckle.AspNetCore.SwaggerGen.SwaggerGenOptions c)
    {
        // Only files matching Id.*.xml in the application base directory are picked up.
        var xmlPaths = Directory.GetFiles(AppContext.BaseDirectory, "Id.*.xml");

        foreach (var xmlPath in xmlPaths)
        {
            // A failure on one file is swallowed so that the remaining XML files are still loaded.
            try
            {
                c.IncludeXmlComments(xmlPath);
            }
            catch(Exception)
            {
            }
        }
    }
}
