using System.Configuration;

namespace Id.Service.Configuration.Section;

/// <summary>
/// Configuration section to map a set of service to a profile.
/// </summary>
public class ServiceGroupElement : ConfigurationElement
{
    /// <summary>
    /// Group name.
    /// </summary>
    [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
    public string Name
    {
        get => (string)this["name"];
        set => this["name"] = value;
    }

    /// <summary>
    /// Define a filter to limit the group scope.
    /// </summary>
    [ConfigurationProperty("filter", IsRequired = false)]
    public ServiceFilter Filter
    {
        // Optional; when no filter is given the group scope is not narrowed by it.
        get => (ServiceFilter)this["filter"];
        set => this["filter"] = value;
    }

    /// <summary>
    /// Reference to the profile to use for this group.
    /// </summary>
    [ConfigurationProperty("profile", IsRequired = true)]
    public ServiceProfileRef Profile
    {
        // Required; names the profile to apply through deploymentRef.
        get => (ServiceProfileRef)this["profile"];
        set => this["profile"] = value;
    }
}
