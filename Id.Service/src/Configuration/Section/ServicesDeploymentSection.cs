using System.Configuration;

namespace Id.Service.Configuration.Section;

/// <summary>
/// Host services configuration section.
/// </summary>
public class ServicesDeploymentSection : ConfigurationSection
{
    /// <summary>
    /// Defines services-to-profile mappings.
    /// </summary>
    [ConfigurationProperty("serviceGroups", IsRequired = true)]
    public ServiceGroupsElementCollection ServiceGroups
    {
        // Required; a section without a serviceGroups element fails to load.
        get => (ServiceGroupsElementCollection)this["serviceGroups"];
        set => this["serviceGroups"] = value;
    }

    /// <summary>
    /// Defines available profiles.
    /// </summary>
    [ConfigurationProperty("profiles", IsRequired = true)]
    public ProfilesElementCollection Profiles
    {
        // Required, like serviceGroups; groups refer to these profiles by name through
        // deploymentRef.
        get => (ProfilesElementCollection)this["profiles"];
        set => this["profiles"] = value;
    }

    /// <summary>
    /// Defines local "hosts" file entries of hosts shared by multiple servies for a single
    /// server instance.
    /// </summary>
    [ConfigurationProperty("hostsFiles", IsRequired = false)]
    public ServiceHostsFilesElementCollection HostsFiles
    {
        // Optional; when absent the configuration system still returns an empty collection rather
        // than null.
        get => (ServiceHostsFilesElementCollection)this["hostsFiles"];
        set => this["hostsFiles"] = value;
    }

    /// <summary>
    /// Cross Domain Configuration.
    /// </summary>
    [ConfigurationProperty("crossDomainConfiguration", IsRequired = true)]
    public CrossDomainConfigurationElement CrossDomainConfiguration
    {
        // Required at section level, while each endpoint may carry its own cross-domain element as
        // well.
        get => (CrossDomainConfigurationElement)this["crossDomainConfiguration"];
        set => this["crossDomainConfiguration"] = value;
    }
}
