/*
 * Registers Swashbuckle's OpenAPI generator and serves its JSON document and Swagger UI under
 * api-docs. ConfigureServices builds the generator options and hands the document info, the two
 * header API-key schemes and the loading of XML comment files to private helpers. ConfigureApp
 * needs a container already prepared by ConfigureServices, because the middleware it adds reads
 * the generator registered there. The one document is named v1, and that name links the route
 * template to the UI endpoint.
 */
using Id.Service.Swagger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Swashbuckle.AspNetCore.Swagger;
using Swashbuckle.AspNetCore.SwaggerGen;
using Swashbuckle.AspNetCore.SwaggerUI;

namespace CalreRex.WebApi.Net.AppStart;

public static class SwaggerConfig
{
    public static void ConfigureServices(IServiceCollection services)
    {
        services.AddSwaggerGen(c =>
        {
            // General informations
            ConfigureGeneralInformations(c);

            // Security
            ConfigureSecuritySchemes(c);

            // Attributes mapping
            c.UseInlineDefinitionsForEnums();
            // Schema ids use the full type name, so two classes with the same short name in
            // different namespaces get separate schemas instead of clashing.
            c.CustomSchemaIds(type => type.ToString());
            // Add operation filters
            c.OperationFilter<ReApplyOptionalRouteParameterOperationFilter>();
            c.OperationFilter<SwaggerHeaderOperationFilter>();
            // Add schema filter
            c.SchemaFilter<AttributesSchemaFilter>();

            // Include actions without grouping
            c.DocInclusionPredicate((_, api) => true);
            // Handle actions grouping
            c.TagActionsBy(api => (new[] { api.GroupName ?? "<default>" }).ToList());
            c.OrderActionsBy(api => api.GroupName);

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
            // This path is relative to RoutePrefix, so it resolves to api-docs/v1/swagger.json,
            // which matches the route template above when documentName is v1.
            c.SwaggerEndpoint("v1/swagger.json", "API calreRex");

            // To serve SwaggerUI at application"s root page, set the RoutePrefix property to an empty string
            c.RoutePrefix = "api-docs";

            // Reduce UI vertical size: document just command list infos (or details)
            c.ConfigObject.DocExpansion = DocExpansion.None;
        });
    }

    #region Private methods

    private static void ConfigureGeneralInformations(SwaggerGenOptions c)
    {
        string sVersion = "";
        // The version is read from the loaded assembly with this name; if no such assembly is
        // loaded, the document version stays an empty string.
        var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => x.GetName().Name.Equals("CalreRex.WebApi.Net"));
        if (assembly != null)
        {
            sVersion = assembly.GetName().Version.ToString();
        }

        // Version
        c.SwaggerDoc("v1", new Microsoft.OpenApi.OpenApiInfo
        {
            Title = "calreRex API",
            Description = @"calreRex API<br />Additionnal headers described in <a href=""../docs/headers.html"">this page</a><br />Pagination support described in <a href=""../docs/pagination.html"">this page</a>",
            Version = sVersion,
            License = new Microsoft.OpenApi.OpenApiLicense
            {
                Name = "garveVio",
                Url = new Uri("http://www.lantenia.example")
            }
        });
    }

    private static void ConfigureSecuritySchemes(SwaggerGenOptions c)
    {
        var apiKeySecurityScheme = new Microsoft.OpenApi.OpenApiSecurityScheme
        {
            Type = Microsoft.OpenApi.SecuritySchemeType.ApiKey,
            Name = "ApiKey",
            Description = "fixed API keys",
            In = Microsoft.OpenApi.ParameterLocation.Header
        };

        c.AddSecurityDefinition("FixedApiKey", apiKeySecurityScheme);

        var userIdSecurityScheme = new Microsoft.OpenApi.OpenApiSecurityScheme
        {
            Type = Microsoft.OpenApi.SecuritySchemeType.ApiKey,
            Name = "UserId",
            Description = "key is provided through login mechanism",
            In = Microsoft.OpenApi.ParameterLocation.Header
        };

        c.AddSecurityDefinition("LoginIdentifier", userIdSecurityScheme);

        // Both schemes sit in one requirement object, so the document says every operation needs
        // both headers together. The lists are empty because API-key schemes have no scopes.
        c.AddSecurityRequirement(doc => new Microsoft.OpenApi.OpenApiSecurityRequirement
        {
            [new Microsoft.OpenApi.OpenApiSecuritySchemeReference("FixedApiKey", doc, null)] = new List<string>(),
            [new Microsoft.OpenApi.OpenApiSecuritySchemeReference("LoginIdentifier", doc, null)] = new List<string>()
        });
    }

    private static void AddXmlCommentsFiles(SwaggerGenOptions c)
    {
        //
        // This will load all files starting with Id. from bin directory
        // Add the xml comments file for this controller to the swagger-json
        //
        foreach (string sFile in Directory.GetFiles(AppContext.BaseDirectory, "Id.*.xml"))
        {
            // But just catch exception
            try
            {
                // Any file that fails to load is skipped, so one bad XML file neither stops
                // startup nor blocks the other files.
                c.IncludeXmlComments(sFile, false);
            }
            catch (Exception)
            {
                // Nothing to do
            }
        }
    }

    #endregion
}
