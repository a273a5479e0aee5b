/*
 * Configuration element with one required string attribute, 'clientRef', read and written through
 * the ClientRef property.
 */
using System.Configuration;

namespace Id.Service.Configuration.Section;

public class ClientProfileRef : ConfigurationElement
{
    [ConfigurationProperty("clientRef", IsRequired = true)]
    public string ClientRef
    {
        get => (string)this["clientRef"];
        set => this["clientRef"] = value;
    }
}
