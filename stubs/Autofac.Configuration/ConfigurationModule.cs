// Stand-in for the Autofac.Configuration package, which no registry serves here: registers the
// "modules" and "components" read from an IConfiguration (JSON or XML files), in the layout of
// the package:
//   { "defaultAssembly": "A", "modules": [ { "type": "T, A", "properties": { "P": "v" } } ],
//     "components": [ { "type": "T, A", "services": [ { "type": "I, A", "key": "name" } ],
//       "instanceScope": "single-instance", "parameters": { "p": "v" }, "properties": { "P": "v" } } ] }
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Autofac.Core;
using Microsoft.Extensions.Configuration;

namespace Autofac.Configuration;

public class ConfigurationModule : Module
{
    private readonly IConfiguration configuration;

    public ConfigurationModule(IConfiguration configuration)
    {
        this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
    }

    protected override void Load(ContainerBuilder builder)
    {
        var defaultAssembly = configuration["defaultAssembly"];

        foreach (var moduleSection in configuration.GetSection("modules").GetChildren())
        {
            var type = LoadType(moduleSection["type"], defaultAssembly);
            // Modules are built with their parameterless constructor, and a module's parameters
            // section is ignored in this stub, unlike the package, which passes those values to
            // the module's constructor.
            var module = (IModule)Activator.CreateInstance(type)!;
            foreach (var property in moduleSection.GetSection("properties").GetChildren())
            {
                var info = type.GetProperty(property.Key) ?? throw new InvalidOperationException($"No property {property.Key} on {type}");
                info.SetValue(module, ConvertValue(property.Value, info.PropertyType));
            }
            builder.RegisterModule(module);
        }

        foreach (var component in configuration.GetSection("components").GetChildren())
        {
            var type = LoadType(component["type"], defaultAssembly);
            var registration = builder.RegisterType(type);

            var services = component.GetSection("services").GetChildren().ToList();
            if (services.Count == 0)
                registration.AsSelf();
            foreach (var service in services)
            {
                var serviceType = LoadType(service["type"], defaultAssembly);
                if (string.IsNullOrEmpty(service["key"]))
                    registration.As(serviceType);
                else
                    registration.Keyed(service["key"]!, serviceType);
            }

            foreach (var parameter in component.GetSection("parameters").GetChildren())
            {
                var name = parameter.Key;
                var value = parameter.Value;
                registration.WithParameter((pi, _) => pi.Name == name, (pi, _) => ConvertValue(value, pi.ParameterType));
            }

            foreach (var property in component.GetSection("properties").GetChildren())
            {
                var info = type.GetProperty(property.Key) ?? throw new InvalidOperationException($"No property {property.Key} on {type}");
                registration.WithProperty(property.Key, ConvertValue(property.Value, info.PropertyType));
            }

            // Component entries such as autoActivate, injectProperties, ownership and metadata are
            // ignored in this stub, unlike the package, which applies them to the registration.
            switch (component["instanceScope"]?.Replace("-", "").ToLowerInvariant())
            {
                case "singleinstance":
                    registration.SingleInstance();
                    break;
                case "perlifetimescope":
                    registration.InstancePerLifetimeScope();
                    break;
                default:
                    registration.InstancePerDependency();
                    break;
            }
        }
    }

    /// <summary>
    /// An assembly-qualified name is loaded as is; a plain name is looked up in defaultAssembly.
    /// </summary>
    private static Type LoadType(string? typeName, string? defaultAssembly)
    {
        if (string.IsNullOrEmpty(typeName))
            throw new InvalidOperationException("A module or component has no type");

        var type = Type.GetType(typeName);
        if (type == null && !string.IsNullOrEmpty(defaultAssembly))
            type = Assembly.Load(defaultAssembly).GetType(typeName);

        return type ?? throw new InvalidOperationException($"Cannot load type {typeName}");
    }

    private static object? ConvertValue(string? value, Type targetType)
    {
        if (value == null || targetType == typeof(string))
            return value;

        return TypeDescriptor.GetConverter(targetType).ConvertFromString(null, CultureInfo.InvariantCulture, value);
    }
}
