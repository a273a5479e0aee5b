/*
 * Configuration section listing two required collections of assemblies, one under 'managers' and
 * one under 'mappers'; the auto-register helpers read it from idServices/autoRegister and scan
 * each listed assembly for types to register.
 */
using System.Configuration;
using Id.Common.Configuration.Section;

namespace Id.Service.Configuration.Section;

public class AutoRegisterConfigurationSection : ConfigurationSection
{
    [ConfigurationProperty("managers", IsRequired = true)]
    public AssemblyResourceCollection ManagersAssemblies
    {
        get => (AssemblyResourceCollection)this["managers"];
        set => this["managers"] = value;
    }

    [ConfigurationProperty("mappers", IsRequired = true)]
    public AssemblyResourceCollection MappersAssemblies
    {
        get => (AssemblyResourceCollection)this["mappers"];
        set => this["mappers"] = value;
    }
}
