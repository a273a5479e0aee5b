/*
 * Builds the application's Autofac container at startup and publishes it through
 * GlobalAutofacContainer.Container. Configure runs a fixed sequence: initialise the configurator,
 * add the data-access, authentication and global-cache registrations, let AutoregisterItems add
 * the rest, and then build. Authentication components are keyed singletons, so consumers pick a
 * membership manager or login provider by its string key rather than by type alone.
 */
using Autofac;
using Id.Common;
using Id.Common.Helpers;
using Id.Service.Support;
using Id.Security;
using Id.Security.Storage;
using Id.Service.Data;
using Id.Service.Base;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Services.Auth;
using Id.Common.Logging;
using Id.Common.Tools;
using Id.Security.Base;

namespace Id.Cuverie.WebApi.Net.AppStart;

public static class AutofacFactoryConfig
{
    public static void Configure()
    {
        var container = new ContainerConfigurator();
        container.Init();

        RegisterDals(container);
        RegisterAuthentication(container);
        RegisterInstances(container);
        container.AutoregisterItems();

        GlobalAutofacContainer.Container = container.BuildContainer();
    }

    private static void RegisterDals(ContainerConfigurator config)
    {
        config.RegisterDal<Id.Cuverie.Data.Entities.Model.Entities>("DalCuverie");
        // The key "DalCuverieWrapper" is the name Startup passes to the database health check, so
        // both strings must change together.
        config.RegisterDalWrapper<DalCuverie, IDalCuverie>("DalCuverieWrapper");
    }

    private static void RegisterAuthentication(ContainerConfigurator config)
    {
        config.RegisterAuthenticationModule<CuverieMembershipProvider>("InternalMembershipManager");
        config.RegisterAuthenticationModule<AdMembershipManager>("DomainMembershipManager");
        config.RegisterAuthenticationModule<LdapConnectionMembershipManager>("LdapMembershipManager");
        config.RegisterAuthenticationModule<SamlMembershipManager>("SamlMembershipManager");
        config.Register(builder =>
            builder.RegisterType<SimpleLoginProvider>().Keyed<IUserLoginProvider>("SimpleLoginProvider")
                .SingleInstance());
        config.Register(builder =>
            builder.RegisterType<RedisLoginProvider>().Keyed<IUserLoginProvider>("RedisLoginProvider")
                .WithParameter("KeyPrefix", "iDCuvePro_")
                .SingleInstance());
    }

    private static void RegisterInstances(ContainerConfigurator config)
    {
        config.RegisterGlobalCache();
    }

    /// <summary>
    /// Each call adds one keyed IMembershipManager singleton. If the same key is registered twice,
    /// Autofac resolves the last registration.
    /// </summary>
    private static void RegisterAuthenticationModule<TAuthent>(this ContainerConfigurator config, string moduleName) where TAuthent : class, IMembershipManager
    {
        config.Register(builder =>
            builder.RegisterType<TAuthent>().Keyed<IMembershipManager>(moduleName).SingleInstance());
    }
}
