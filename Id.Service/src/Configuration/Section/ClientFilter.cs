/*
 * Configuration element holding an optional client endpoint-name filter, read from its
 * 'endpointName' child element.
 */
using System.Configuration;

namespace Id.Service.Configuration.Section;

public class ClientFilter : ConfigurationElement
{
    [ConfigurationProperty("endpointName")]
    public ClientNameFilter EndpointName
    {
        get => (ClientNameFilter)this["endpointName"];
        set => this["endpointName"] = value;
    }
}
