/*
 * Base for helpers that add types to an Autofac ContainerBuilder by scanning one assembly.
 * Register loads the assembly by name, keeps public, non-abstract classes, and hands each to the
 * given action.
 */
using System;
using System.Linq;
using System.Reflection;
using Autofac;
using Id.Common.Introspection;

namespace Id.Service.Support;

internal abstract class AbstractAutoRegisterHelper(ContainerBuilder builder) : IAutoRegisterHelper
{
    protected ContainerBuilder builder = builder;

    public abstract void AutoregisterItems();

    protected void Register(string name, string interfaceName, Action<TypeInfo> action)
    {
        var types = Assembly.Load(name).DefinedTypes
            .Select(x => x)
            .Where(x => x.IsPublic)
            .Where(x => x.IsClass)
            .Where(x => !x.IsAbstract);

        foreach (var type in types)
        {
            var interfaces = type.GetAllInterfaceMaps();
            // The action runs once per matching entry, so a type with two matching interfaces is
            // handed over twice.
            foreach (var implementation in interfaces)
                if (implementation.InterfaceType.FullName?.StartsWith(interfaceName) ?? false)
                    action(type);
        }
    }
}
