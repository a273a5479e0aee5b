/*
 * Configuration element for one client group: a required name that also keys it in its collection,
 * an optional filter element, and a required element pointing to the profile it uses.
 */
using System.Configuration;

namespace Id.Service.Configuration.Section;

public class ClientGroupElement : ConfigurationElement
{
    [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
    public string Name
    {
        get => (string)this["name"];
        set => this["name"] = value;
    }

    [ConfigurationProperty("filter", IsRequired = false)]
    public ClientFilter Filter
    {
        get => (ClientFilter)this["filter"];
        set => this["filter"] = value;
    }

    [ConfigurationProperty("profile", IsRequired = true)]
    public ClientProfileRef Profile
    {
        get => (ClientProfileRef)this["profile"];
        set => this["profile"] = value;
    }
}
