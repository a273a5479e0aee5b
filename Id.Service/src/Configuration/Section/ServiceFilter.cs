using System.Configuration;

namespace Id.Service.Configuration.Section;

/// <summary>
/// Service group filter.
/// </summary>
public class ServiceFilter : ConfigurationElement
{
    /// <summary>
    /// Filter on service name.
    /// </summary>
    [ConfigurationProperty("serviceName")]
    public ServiceNameFilter ServiceName
    {
        // Not marked required, so a filter element may omit serviceName.
        get => (ServiceNameFilter)this["serviceName"];
        set => this["serviceName"] = value;
    }
}
