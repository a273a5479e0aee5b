/*
 * Configuration section for service clients, made of two required collections, client groups under
 * 'clientGroups' and client profiles under 'profiles', each exposed as a typed collection whose
 * elements are keyed by name.
 */
using System.Configuration;

namespace Id.Service.Configuration.Section;

public class ServicesClientSection : ConfigurationSection
{
    [ConfigurationProperty("clientGroups", IsRequired = true)]
    public ClientGroupsElementCollection ClientGroups
    {
        get => (ClientGroupsElementCollection)this["clientGroups"];
        set => this["clientGroups"] = value;
    }

    [ConfigurationProperty("profiles", IsRequired = true)]
    public ClientProfilesElementCollection Profiles
    {
        get => (ClientProfilesElementCollection)this["profiles"];
        set => this["profiles"] = value;
    }
}
