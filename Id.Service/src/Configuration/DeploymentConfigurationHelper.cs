using System.Collections.Generic;
using System.Configuration;
using System.Text.RegularExpressions;
using Id.Service.Configuration.Section;

namespace Id.Service.Configuration;

/// <summary>
/// Reads the deployment section and picks groups, profiles, hosts and cross-domain settings from
/// it.
/// </summary>
public class DeploymentConfigurationHelper
{
    /// <summary>
    ///     Gets the profile servives configuration section.
    /// </summary>
    /// <returns>Services' configuration section.</returns>
    public ServicesDeploymentSection GetDeploymentSection()
    {
        // Returns null when the section is absent; a section of another type makes the cast throw.
        return (ServicesDeploymentSection)ConfigurationManager.GetSection("idServices/deployment");
    }

    /// <summary>
    ///     Gets the profile to apply given the service name.
    /// </summary>
    /// <param name="section">The profile configuration.</param>
    /// <param name="serviceName">The service full name to look for.</param>
    /// <returns>The profile to apply, null if none matches.</returns>
    public ServiceGroupElement GetGroupForObject(ServicesDeploymentSection section, string serviceName)
    {
        // Groups are tested in configuration order and the first match wins, so a group without a
        // filter catches every later name.
        foreach (ServiceGroupElement group in section.ServiceGroups)
            if (TestGroup(group, serviceName))
                return group;

        return null;
    }

    /// <summary>
    ///     Check the matching of a potential service name with a group.
    /// </summary>
    /// <param name="group">The group to test.</param>
    /// <param name="serviceName">The service full name to test.</param>
    /// <returns>true if the group matches, false otherwise.</returns>
    private bool TestGroup(ServiceGroupElement group, string serviceName)
    {
        var filter = group.Filter;
        // A missing filter or empty name matches everything; the name is a regular expression
        // matched anywhere in the service name, not anchored.
        if (filter != null)
            if (filter.ServiceName != null && !"".Equals(filter.ServiceName.Name))
                if (!new Regex(filter.ServiceName.Name).IsMatch(serviceName))
                    return false;

        return true;
    }

    public ServiceProfileElement GetProfile(ServicesDeploymentSection section, string profName)
    {
        // Names are compared case-sensitively; an unknown name throws rather than returning null.
        foreach (ServiceProfileElement profile in section.Profiles)
            if (profName.Equals(profile.Name))
                return profile;

        throw new DeploymentConfigurationException("No such profile " + profName);
    }

    public IList<string> GetAuthorizedHosts(ServicesDeploymentSection configuration,
        CrossDomainConfigurationElement crossDomainConfigurationElement)
    {
        IList<string> hosts = new List<string>();

        // Inherited hosts from the section come first, then the element's own, and duplicates are
        // kept.
        if (crossDomainConfigurationElement.Inherit && configuration.CrossDomainConfiguration != null)
            foreach (AuthorizedHostElement authorizedHost in configuration.CrossDomainConfiguration.AuthorizedHosts)
                hosts.Add(authorizedHost.HostName);
        foreach (AuthorizedHostElement authorizedHost in crossDomainConfigurationElement.AuthorizedHosts)
            hosts.Add(authorizedHost.HostName);
        return hosts;
    }

    public bool IsCrossDomainEnabled(ServicesDeploymentSection configuration,
        ServiceEndpointConfigurationElement endpoint)
    {
        // An inheriting endpoint with no value of its own uses the section's value, and false when
        // that is also unset.
        if (endpoint.CrossDomainConfiguration.Inherit)
            if (!endpoint.CrossDomainConfiguration.IsEnabled.HasValue)
            {
                if (configuration.CrossDomainConfiguration == null
                    || !configuration.CrossDomainConfiguration.IsEnabled.HasValue)
                    return false;
                return configuration.CrossDomainConfiguration.IsEnabled.Value;
            }
        // Reached when the endpoint does not inherit or has its own value; a non-inheriting
        // endpoint with no value yields false.
        return endpoint.CrossDomainConfiguration.IsEnabled.GetValueOrDefault();
    }
}
