/*
 * Turns on ASP.NET Core HTTP request and response logging when HttpLogging.Enabled is true, and
 * does nothing otherwise. ConfigureServices registers logging options built from the HttpLogging.*
 * settings. ConfigureApp adds the middleware, either for every request or only for requests
 * outside a set of excluded path prefixes. Both methods read the same flag, so with the setting
 * off neither registers anything.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.HttpLogging;
using Microsoft.Extensions.DependencyInjection;
using Id.Service.WebApiCore.Tools;

namespace Id.Service.WebApiCore.Config
{
    public static class HttpLoggingConfig
    {
        public static void ConfigureServices(IServiceCollection services)
        {
            if (!IsTracingEnabled())
            {
                return;
            }
            services.AddHttpLogging(options =>
            {
                ConfigureLoggingOptions(options);
            });
        }

        public static void ConfigureApp(IApplicationBuilder app, IEnumerable<string> excludedPaths = null)
        {
            if (!IsTracingEnabled())
            {
                return;
            }

            // Some technical urls must not be logged
            if (excludedPaths == null)
            {
                app.UseHttpLogging();
            }
            else
            {
                // UseWhen branches the pipeline: the logging middleware runs only for requests
                // that IsToBeLogged accepts, and every request then rejoins the main pipeline.
                app.UseWhen(
                        context => IsToBeLogged(context, excludedPaths),
                        builder => builder.UseHttpLogging()
                    );
            }
        }

        private static Boolean IsToBeLogged(HttpContext context, IEnumerable<string> excludedPaths)
        {
            foreach (var path in excludedPaths)
            {
                // StartsWithSegments matches whole path segments and ignores case. For example, an
                // excluded "/health" matches "/health" and "/Health/live" but not "/healthz".
                if (context.Request.Path.StartsWithSegments(path))
                {
                    return false;
                }
            }
            return true;
        }

        private static void ConfigureLoggingOptions(HttpLoggingOptions options)
        {
            // Without HttpLogging.Fields, all fields are logged, including request and response
            // bodies.
            options.LoggingFields = GetLoggingFields();

            foreach (var header in GetRequestHeaders())
            {
                // Configured names extend the header sets the options already hold; headers
                // outside these sets are logged with a redacted value.
                options.RequestHeaders.Add(header);
            }

            foreach (var header in GetResponseHeaders())
            {
                options.ResponseHeaders.Add(header);
            }

            foreach (var mediaType in GetTextMediaTypes())
            {
                // Bodies are logged only for media types known to the options, so these entries
                // extend that list as text or binary types.
                options.MediaTypeOptions.AddText(mediaType);
            }

            foreach (var mediaType in GetBinaryMediaTypes())
            {
                options.MediaTypeOptions.AddBinary(mediaType);
            }

            int? requestBodyLimit = GetRequestBodyLimit();
            // When no limit is configured, the framework's default body log limit stays in place.
            if (requestBodyLimit.HasValue)
            {
                options.RequestBodyLogLimit = requestBodyLimit.Value;
            }

            int? responseBodyLimit = GetResponseBodyLimit();
            if (responseBodyLimit.HasValue)
            {
                options.ResponseBodyLogLimit = responseBodyLimit.Value;
            }
        }



        private static Boolean IsTracingEnabled()
        {
            return ConfigurationHelper.GetBoolean("HttpLogging.Enabled", false);
        }

        private static HttpLoggingFields GetLoggingFields()
        {
            return ConfigurationHelper.GetEnumFlags<HttpLoggingFields>("HttpLogging.Fields", HttpLoggingFields.All);
        }

        private static IList<string> GetRequestHeaders()
        {
            return ConfigurationHelper.GetList("HttpLogging.RequestHeaders");
        }

        private static IList<string> GetResponseHeaders()
        {
            return ConfigurationHelper.GetList("HttpLogging.ResponseHeaders");
        }

        private static int? GetRequestBodyLimit()
        {
            return ConfigurationHelper.GetInt("HttpLogging.RequestBodyLimit");
        }

        private static int? GetResponseBodyLimit()
        {
            return ConfigurationHelper.GetInt("HttpLogging.ResponseBodyLimit");
        }

        private static IList<string> GetTextMediaTypes()
        {
            return ConfigurationHelper.GetList("HttpLogging.TextMediaTypes");
        }

        private static IList<string> GetBinaryMediaTypes()
        {
            return ConfigurationHelper.GetList("HttpLogging.BinaryMediaTypes");
        }
    }
}
