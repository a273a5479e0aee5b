using Autofac;
using Id.Caching.Impl;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Id.Service.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Service.Support;

/// <summary>
///     Extensions to handle many different and specific types of component registration.
/// </summary>
public static class ContainerConfiguratorExtensions
{
    //*************************************************************************
    // DataBase managment
    //*************************************************************************

    /// <summary>
    ///     Registration of an entity framework DAL.
    /// </summary>
    /// <typeparam name="TContext">The type of context to use for creating Daos.</typeparam>
    /// <param name="config">Configurator to use to register beans.</param>
    /// <param name="dalName">Name of the DAL.</param>
    public static void RegisterDal<TContext>(this ContainerConfigurator config, string dalName)
        where TContext : DbContext
    {
        // Example: a DAL named "main" keys its context as "main_DbContext", so two DALs with
        // distinct names get separate contexts.
        var dbContextName = dalName + "_DbContext";

        config.Register(builder =>
        {
            // A fresh context is created on every resolve, so each DAL instance gets its own.
            builder.RegisterType<TContext>().Keyed<TContext>(dbContextName).InstancePerDependency();
        });

        config.Register(builder =>
        {
            // The constructor parameter named "context" of type DbContext is filled with the keyed
            // context of this DAL; other parameters resolve normally.
            builder.RegisterType<EfDal>()
                .Keyed<ILanteNiaDal>(dalName)
                .WithParameter(
                    (pi, ctx) => pi.ParameterType == typeof(DbContext) && pi.Name.Equals("context"),
                    (pi, ctx) => ctx.ResolveKeyed<TContext>(dbContextName))
                .InstancePerDependency();
        });
    }

    /// <summary>
    ///     Registration of a DAL wrapper.
    /// </summary>
    /// <typeparam name="TWrapper">The type of instance implementing the wrapper.</typeparam>
    /// <typeparam name="TIfaceWrapper">The type of the wrapper's interface.</typeparam>
    /// <param name="config">Configurator to use to register beans.</param>
    /// <param name="dalWrapperName">The name of the DAL wrapper.</param>
    public static void RegisterDalWrapper<TWrapper, TIfaceWrapper>(this ContainerConfigurator config,
        string dalWrapperName)
        where TWrapper : class, TIfaceWrapper, IDalWrapper
        where TIfaceWrapper : IDalWrapper
    {
        // The wrapper is resolved by its interface and name, with a new instance each time; the
        // IDalWrapper key lets the init manager of the health checks open it by name alone.
        config.Register(builder =>
        {
            builder.RegisterType<TWrapper>().Keyed<TIfaceWrapper>(dalWrapperName).Keyed<IDalWrapper>(dalWrapperName).InstancePerDependency();
        });
    }

    /// <summary>
    ///     Registration of cache manager.
    /// </summary>
    /// <param name="config">Configurator to use to register beans.</param>
    public static void RegisterGlobalCache(this ContainerConfigurator config)
    {
        // The cache handler is a singleton that can be resolved both by type and by its global
        // instance key.
        config.Register(builder =>
        {
            builder.RegisterType<CachesHandler>().As<CachesHandler>()
                .Keyed<CachesHandler>(CachesHandler.GlobalCacheInstanceName)
                .SingleInstance();
        });
        // The in-memory holder is a separate singleton registered the same two ways.
        config.Register(builder =>
        {
            builder.RegisterType<InMemoryCachesHolder>().As<InMemoryCachesHolder>()
                .Keyed<InMemoryCachesHolder>(InMemoryCachesHolder.GlobalCacheInstanceName)
                .SingleInstance();
        });
    }
}
