/*
 * Registers manager types in Autofac from the assemblies listed under 'managers' in the
 * idServices/autoRegister section; without that section nothing happens. For each scanned type,
 * every interface that is a manager interface, or extends one, becomes a service of that type.
 * Types with a public parameterless constructor are shared as a single instance; others get a new
 * instance per dependency.
 */
using System;
using System.Configuration;
using System.Reflection;
using Autofac;
using Id.Common.Configuration.Section;
using Id.Service.Configuration.Section;

namespace Id.Service.Support;

internal class AutoRegisterManagerHelper : AbstractAutoRegisterHelper
{
    private static string ManagerInterfaceName = "BriroDor.Base.IManager";

    public AutoRegisterManagerHelper(ContainerBuilder builder) : base(builder)
    {
    }

    public override void AutoregisterItems()
    {
        var configuration =
            ConfigurationManager.GetSection("idServices/autoRegister") as AutoRegisterConfigurationSection;
        if (configuration == null) return;

        foreach (AssemblyResourceElement assemblyElement in configuration.ManagersAssemblies)
            RegisterManagersFromAssembly(assemblyElement.Name);
    }

    private void RegisterManagersFromAssembly(string name)
    {
        Register(name, ManagerInterfaceName, type => { RegisterManager(type); });
    }

    private void RegisterManager(TypeInfo type)
    {
        var interfaces = type.GetInterfaces();
        foreach (var iface in interfaces)
            if (IsManagerInterface(iface))
                if (HasDefaultConstructor(type))
                    builder.RegisterType(type).As(iface).SingleInstance();
                else
                    builder.RegisterType(type).As(iface).InstancePerDependency();
    }

    private bool HasDefaultConstructor(TypeInfo type)
    {
        var ctors = type.GetConstructors();
        foreach (var constructor in ctors)
            if (constructor.GetParameters().Length == 0)
                return true;

        return false;
    }

    private bool IsManagerInterface(Type type)
    {
        // A prefix test on the full name, so generic forms such as IManager`1 also match.
        if (type.FullName.StartsWith(ManagerInterfaceName)) return true;

        var interfaces = type.GetInterfaces();
        foreach (var iface in interfaces)
            if (iface.FullName.StartsWith(ManagerInterfaceName))
                return true;
        return false;
    }
}
