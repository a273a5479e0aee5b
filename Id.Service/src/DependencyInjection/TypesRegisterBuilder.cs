using System;
using System.Collections.Generic;
using Id.Common.Reflection.Scan;
using Microsoft.Extensions.DependencyInjection;

namespace Id.Service.DependencyInjection;

/// <summary>
/// Fluent builder that collects binding rules, then adds each scanned type to the service
/// collection under every rule.
/// </summary>
public class TypesRegisterBuilder
{
    /// <summary>
    ///     Instance containing all bindings.
    /// </summary>
    private readonly IServiceCollection services;


    /// <summary>
    ///     List of actions to use when registering types.
    /// </summary>
    private IList<Action<Type>> registers;

    /// <summary>
    ///     The life cycle of the service.
    /// </summary>
    private Scope scope;

    /// <summary>
    ///     Constructor.
    /// </summary>
    public TypesRegisterBuilder(IServiceCollection services)
    {
        this.services = services;
        registers = new List<Action<Type>>();
    }

    /// <summary>
    ///     Sets the life cycle of the service to singleton.
    /// </summary>
    public TypesRegisterBuilder WithSingletonLifetime()
    {
        // The lifetime is read when Register runs, not when a rule is added, so the last lifetime
        // call applies to all rules.
        scope = Scope.Singleton;
        return this;
    }

    /// <summary>
    ///     Sets the life cycle of the service to transient.
    /// </summary>
    public TypesRegisterBuilder WithTransientLifetime()
    {
        scope = Scope.Transient;
        return this;
    }

    /// <summary>
    ///     Sets the life cycle of the service to scoped.
    /// </summary>
    public TypesRegisterBuilder WithScopedLifetime()
    {
        scope = Scope.Scoped;
        return this;
    }

    /// <summary>
    ///     Sets the binding to its service type.
    /// </summary>
    public TypesRegisterBuilder AsSelf()
    {
        registers.Add(type => { DoRegister(type, [type]); });
        return this;
    }

    /// <summary>
    ///     Sets the binding to the interfaces it implements.
    /// </summary>
    public TypesRegisterBuilder AsInterfaces()
    {
        // Every interface of the type gets a binding, including inherited ones such as
        // IDisposable.
        registers.Add(type => { DoRegister(type, type.GetInterfaces()); });
        return this;
    }

    /// <summary>
    ///     Sets the binding to its parent class.
    /// </summary>
    public TypesRegisterBuilder AsTypeOf<T>()
    {
        return AsTypeOf(typeof(T));
    }

    /// <summary>
    ///     Sets the binding to any class.
    /// </summary>
    /// <param name="baseType">Base class or interface of the required class.</param>
    public TypesRegisterBuilder AsTypeOf(Type baseType)
    {
        // The parent lookup happens per type during Register, so a type without such a parent
        // fails only then.
        registers.Add(type => { DoRegister(type, [type.GetParentOfType(baseType)]); });
        return this;
    }

    /// <summary>
    ///     Effectively register types.
    /// </summary>
    public void Register(IEnumerable<Type> types)
    {
        // Each type is passed to every rule, so AsSelf plus AsInterfaces gives one binding per
        // service type.
        foreach (var type in types)
            foreach (var action in registers)
                action(type);
    }

    /// <summary>
    ///     Helper to create a service.
    /// </summary>
    private void DoRegister(Type type, IEnumerable<Type> serviceTypes)
    {
        foreach (var serviceType in serviceTypes)
            switch (scope)
            {
                // Each case adds a new descriptor and does not replace earlier ones for the same
                // service type.
                case Scope.Transient:
                    services.AddTransient(serviceType, type);
                    break;
                case Scope.Singleton:
                    services.AddSingleton(serviceType, type);
                    break;
                case Scope.Scoped:
                    services.AddScoped(serviceType, type);
                    break;
            }
    }

    /// <summary>
    ///     The type of life cycle for services, which let the container to know when to release a resource.
    ///     Transient: The container have no responsibility, release is ONLY possible manually.
    ///     Scoped: When a scoped container is released, so as all the services relative to this container.
    ///     Singleton: When the container using or requesting a singleton is released, the singleton is released to.
    /// </summary>
    private enum Scope
    {
        Transient,
        Scoped,
        Singleton
    }
}
