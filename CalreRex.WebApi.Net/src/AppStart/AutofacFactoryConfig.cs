/*
 * Builds the application's Autofac container. The configurator is initialised, then the three
 * database wrappers and the login services are registered, the global cache and the automatic
 * registrations are added, and the built container is stored as the global one. Code reading
 * GlobalAutofacContainer.Container finds it set only after Configure has run.
 */
using Autofac;
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Solrinex;
using CalreRex.Info.Service.Auth;
using Id.Common.Tools;
using Id.Security.Storage;
using Id.Service.Support;

namespace CalreRex.WebApi.Net.AppStart;

public static class AutofacFactoryConfig
{
    public static void Configure()
    {
        var container = new ContainerConfigurator();
        container.Init();

        RegisterDals(container);
        RegisterAuthentication(container);
        container.RegisterGlobalCache();
        container.AutoregisterItems();

        // Done last, so the stored container already holds every registration above.
        GlobalAutofacContainer.Container = container.BuildContainer();
    }

    private static void RegisterDals(ContainerConfigurator config)
    {
        // The wrapper keys are the names the code asks ManagerFactory.GetDalWrapper for.
        config.RegisterDal<CalreRex.Data.Base.Model.Entities>("DalBase");
        config.RegisterDalWrapper<DalBase, IDalBase>("DalBaseWrapper");
        config.RegisterDal<CalreRex.Data.Entities.Model.Entities>("DalApports");
        config.RegisterDalWrapper<DalApports, IDalApports>("DalApportsWrapper");
        config.RegisterDal<CalreRex.Data.Solrinex.Model.Entities>("DalSolrinex");
        config.RegisterDalWrapper<DalSolrinex, IDalSolrinex>("DalSolrinexWrapper");
    }

    private static void RegisterAuthentication(ContainerConfigurator config)
    {
        // "LoginType" names the keyed membership manager; the internal one is also the default.
        config.Register(builder =>
            builder.RegisterType<InternalMembershipManager>().Keyed<IMembershipManager>("InternalMembershipManager")
                .As<IMembershipManager>().SingleInstance());
        // The login providers are keyed only, so they are resolved by name and not as the plain
        // interface.
        config.Register(builder =>
            builder.RegisterType<SimpleLoginProvider>().Keyed<IUserLoginProvider>("SimpleLoginProvider")
                .SingleInstance());
        // Autofac sets the KeyPrefix property to "calreRex_" when it creates this provider; like
        // the others, it is one shared instance.
        config.Register(builder =>
            builder.RegisterType<RedisLoginProvider>().Keyed<IUserLoginProvider>("RedisLoginProvider")
                .WithProperty("KeyPrefix", "calreRex_")
                .SingleInstance());
    }
}
