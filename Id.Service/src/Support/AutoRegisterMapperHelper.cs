/*
 * Registers mapper types in Autofac from the assemblies listed under 'mappers' in the
 * idServices/autoRegister section, doing nothing when the section is absent. Each type found is
 * registered as a single shared instance against the first of its interface maps whose full name
 * starts with the mapper prefix.
 */
using System;
using System.Configuration;
using System.Reflection;
using Autofac;
using Id.Common.Configuration.Section;
using Id.Common.Introspection;
using Id.Service.Configuration.Section;

namespace Id.Service.Support;

internal class AutoRegisterMapperHelper : AbstractAutoRegisterHelper
{
    private static string MapperInterfaceName = "Id.Common.Mapping.IGenericMapper";

    public AutoRegisterMapperHelper(ContainerBuilder builder) : base(builder)
    {
    }

    public override void AutoregisterItems()
    {
        var configuration =
            ConfigurationManager.GetSection("idServices/autoRegister") as AutoRegisterConfigurationSection;
        if (configuration == null) return;

        foreach (AssemblyResourceElement assemblyElement in configuration.MappersAssemblies)
            RegisterMappersFromAssembly(assemblyElement.Name);
    }

    private void RegisterMappersFromAssembly(string name)
    {
        Register(name, MapperInterfaceName, type => { RegisterMapper(type); });
    }

    private void RegisterMapper(TypeInfo type)
    {
        var interfaces = type.GetAllInterfaceMaps();
        foreach (var intf in interfaces)
            if (intf.InterfaceType.FullName.StartsWith(MapperInterfaceName))
            {
                builder.RegisterType(type).As(intf.InterfaceType).SingleInstance();
                // Stopping here means any further mapper interfaces of the same type are not
                // registered.
                return;
            }
    }
}
