/*
 * Registers a single CORS policy, named ApiPolicy, from the deployment configuration. Configure
 * builds a CorsConfiguration for every endpoint of every profile, keyed by endpoint name. It then
 * merges the authorized hosts of the "http" and "https" entries that have cross-domain access
 * enabled into one origin list. That list is combined with fixed header and method allow lists,
 * credentials and a ten-minute preflight cache.
 */
using Microsoft.AspNetCore.Cors.Infrastructure;
using Id.Service.Configuration;
using Id.Service.Configuration.Section;
using Microsoft.Extensions.DependencyInjection;

namespace Id.Service.WebApiCore.Config
{

    /// <summary>
    /// Catch cross domain access configuration
    /// </summary>
    internal class CorsConfiguration
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or sets the authorized hosts.
        /// </summary>
        /// <value>
        /// The authorized hosts.
        /// </value>
        public IList<String> AuthorizedHosts { get; set; }
    }



    /// <summary>
    /// Gives cross domain access depending on each protocol (http|https)
    /// </summary>
    public static class CorsConfig
    {
        /// <summary>
        /// Only these request headers may be sent cross-origin; a browser request carrying any
        /// other custom header fails the preflight check.
        /// </summary>
        private static readonly string[] AllowedHeaders = new string[] {
            "Content-Type",
            "Accept",
            "X-Requested-With",
            "X-SignalR-User-Agent",
            "Authorization",
            "UserId",
            "ApiKey",
            "x-ids-select-fields",
            "x-ids-timezone-handling",
            "x-ids-tenant-name",
            "pageSize",
            "pageNumber"
        };

        private static readonly string[] AllowedMethods = new string[] { "GET", "POST", "PUT", "DELETE", "PATCH", "FETCH" };

        /// <summary>
        /// Code that enables CORS must use this exact name to select the policy registered below.
        /// </summary>
        public static readonly string ApiCorsPolicyName = "ApiPolicy";

        /// <summary>
        /// Configures the specified services.
        /// </summary>
        /// <param name="services">The services.</param>
        public static void Configure(IServiceCollection services)
        {
            DeploymentConfigurationHelper deploymentHelper = new DeploymentConfigurationHelper();
            ServicesDeploymentSection deploymentConfiguration = deploymentHelper.GetDeploymentSection();
            IDictionary<string, CorsConfiguration> corsConfigurationByProtocol = new Dictionary<string, CorsConfiguration>();

            foreach (ServiceProfileElement profile in deploymentConfiguration.Profiles)
            {
                foreach (ServiceEndpointConfigurationElement protocol in profile.Endpoints)
                {
                    String protocolName = protocol.Name;

                    CorsConfiguration corsConfiguration = new CorsConfiguration()
                    {
                        AuthorizedHosts = deploymentHelper.GetAuthorizedHosts(deploymentConfiguration, protocol.CrossDomainConfiguration),
                        IsEnabled = deploymentHelper.IsCrossDomainEnabled(deploymentConfiguration, protocol)
                    };
                    // Endpoint names are keys of a case-sensitive dictionary, so the same endpoint
                    // name appearing in two profiles makes Add throw ArgumentException.
                    corsConfigurationByProtocol.Add(protocolName, corsConfiguration);
                }
            }

            // Only endpoints named exactly "http" and "https" feed the origin list; other endpoint
            // names are collected but ignored. If both are disabled or absent, the list stays
            // empty and the policy names no origin.
            List<String> hosts = new List<String>();
            if (corsConfigurationByProtocol.ContainsKey("http"))
            {
                if (corsConfigurationByProtocol["http"]?.IsEnabled ?? false)
                    hosts.AddRange(corsConfigurationByProtocol["http"].AuthorizedHosts);
            }

            if (corsConfigurationByProtocol.ContainsKey("https"))
            {
                if (corsConfigurationByProtocol["https"]?.IsEnabled ?? false)
                    hosts.AddRange(corsConfigurationByProtocol["https"].AuthorizedHosts);
            }

            services.AddCors(options =>
            {
                options.AddPolicy(ApiCorsPolicyName, builder =>
                {
                    builder.WithHeaders(AllowedHeaders);
                    builder.WithMethods(AllowedMethods);
                    builder.WithOrigins(hosts.ToArray());
                    // Because credentials are allowed, origins have to be listed explicitly;
                    // ASP.NET Core rejects a policy that allows credentials together with any
                    // origin.
                    builder.AllowCredentials();
                    // Browsers may cache a successful preflight answer for up to ten minutes, so a
                    // change to this policy can take that long to reach open clients.
                    builder.SetPreflightMaxAge(TimeSpan.FromMinutes(10));

                });
            });
        }


    }
}
