using System.Configuration;

namespace Id.Service.Configuration.Section;

/// <summary>
/// Service name filter.
/// </summary>
public class ServiceNameFilter : ConfigurationElement
{
    /// <summary>
    /// Service name.
    /// </summary>
    [ConfigurationProperty("name", IsRequired = true)]
    public string Name
    {
        // Required whenever a serviceName element is present.
        get => (string)this["name"];
        set => this["name"] = value;
    }
}
