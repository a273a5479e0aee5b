/*
 * Configuration element for one client profile: a required name that keys it in its collection, an
 * optional 'behavior' element and a required 'endpoint' element, each read and written through the
 * matching typed property.
 */
using System.Configuration;

namespace Id.Service.Configuration.Section;

public class ClientProfileElement : ConfigurationElement
{
    [ConfigurationProperty("name", IsRequired = true)]
    public string Name
    {
        get => (string)this["name"];
        set => this["name"] = value;
    }

    [ConfigurationProperty("behavior", IsRequired = false)]
    public ClientBehaviorElement Behavior
    {
        get => (ClientBehaviorElement)this["behavior"];
        set => this["behavior"] = value;
    }

    [ConfigurationProperty("endpoint", IsRequired = true)]
    public ClientEndpointElement Endpoint
    {
        get => (ClientEndpointElement)this["endpoint"];
        set => this["endpoint"] = value;
    }
}
