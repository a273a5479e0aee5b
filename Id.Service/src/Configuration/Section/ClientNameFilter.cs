/*
 * Configuration element holding the required 'name' attribute of a client endpoint-name filter.
 */
using System.Configuration;

namespace Id.Service.Configuration.Section;

public class ClientNameFilter : ConfigurationElement
{
    [ConfigurationProperty("name", IsRequired = true)]
    public string Name
    {
        get => (string)this["name"];
        set => this["name"] = value;
    }
}
