using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Solrinex;
using CalreRex.Info.Service.Impl.Harvest;
using CalreRex.Info.Service.Impl.Harvest.Signalr;
using CalreRex.Info.Service.Impl.HarvestFollowUp;
using CalreRex.Info.Service.Impl.HarvestFollowUp.Signalr;
using CalreRex.WebApi.Net.AppStart;
using CalreRex.WebApi.Net.Queues;
using BriroDor.Base;
using Id.Common.Serialization;
using Id.Security.Base;
using Id.Service.Base;
using Id.Service.RabbitMq.Base;
using Id.Service.Serialization;
using Id.Service.WebApiCore.Config;
using Id.Service.WebApiCore.Diagnostics;
using Id.Service.WebApiCore.Filters;
using Id.Service.WebApiCore.Handlers;
using Id.Service.WebApiCore.Hosting;
using Id.Service.WebApiCore.Middlewares;
using Id.Service.WebApiCore.ModelBinding;
using Id.Service.WebApiCore.Tools;
using Microsoft.AspNetCore.Diagnostics.HealthChecks;

namespace CalreRex.WebApi.Net;

public class Startup
{
    /// <summary>
    /// Keys of the background queues; each queued hosted service takes the queue of its key.
    /// </summary>
    private static readonly string[] QueueKeys = ["General", "Mail", "HarvestFollowUpPaletteInterface"];

    public Startup(IConfiguration configuration)
    {
        Configuration = configuration;
    }

    public IConfiguration Configuration { get; }

    public void ConfigureServices(IServiceCollection services)
    {
        AutofacFactoryConfig.Configure();

        CorsConfig.Configure(services);

        services.AddScoped<IDalBase, DalBase>();
        services.AddScoped<IDalApports, DalApports>();
        services.AddScoped<IDalSolrinex, DalSolrinex>();
        services.AddScoped<TenantInfo>();

        services.AddControllers(options =>
        {
            options.Filters.Add(new LoggingFilter());
            options.Filters.Add(new SecurityFilter());
            options.Filters.Add(new SerializationFilter());
        })
        .AddJsonOptions(options =>
        {
            options.JsonSerializerOptions.TypeInfoResolver = CustomTypeInfoResolver.Default;
            options.JsonSerializerOptions.Converters.Add(new CustomDateTimeConverter());
            options.JsonSerializerOptions.Converters.Add(new CustomDateTimeOffsetConverter());
            options.JsonSerializerOptions.AllowTrailingCommas = true;
        });
        MediatorConfig.ConfigureServices(services);

        services.AddMvcCore(options =>
            {
                options.ModelBinderProviders.Insert(0, new DecodePathStringBinderProvider());
                options.ModelBinderProviders.Insert(0, new JsonStringEnumBinderProvider());
                // The models are compiled with nullable annotations on: their non-nullable reference
                // properties stay optional in requests, as they were written.
                options.SuppressImplicitRequiredAttributeForNonNullableReferenceTypes = true;
            })
            .ConfigureApplicationPartManager(pm =>
            {
                // Only types accepted by ControllerConventionFeatureProvider become controllers.
                pm.FeatureProviders.Clear();
                pm.FeatureProviders.Add(new ControllerConventionFeatureProvider());
            });

        services.AddHttpContextAccessor();
        services.AddSignalR();

        // One bounded queue per key, drained by its own hosted service, which the handlers take
        // by the same key.
        if (!int.TryParse(System.Configuration.ConfigurationManager.AppSettings["BackgroundQueueCapacity"], out var queueCapacity))
        {
            queueCapacity = 100;
        }
        foreach (var key in QueueKeys)
        {
            services.AddKeyedSingleton<IBackgroundTaskQueue>("BackgroundTaskQueue." + key, new BackgroundTaskQueue(queueCapacity));
        }
        services.AddKeyedSingleton<QueuedHostedService, GeneralQueuedHostedService>("General");
        services.AddKeyedSingleton<QueuedHostedService, MailQueuedHostedService>("Mail");
        services.AddKeyedSingleton<QueuedHostedService, HarvestFollowUpPaletteInterfaceQueuedHostedService>("HarvestFollowUpPaletteInterface");
        foreach (var key in QueueKeys)
        {
            services.AddSingleton<IHostedService>(sp => sp.GetRequiredKeyedService<QueuedHostedService>(key));
        }

        // SignalR notifications go through RabbitMQ only when "SignalR.Intermediate.RabbitMq" is
        // set; the consumers are then needed to deliver them.
        services.Configure<RabbitMqOptions>(Configuration.GetSection("RabbitMq"));
        services.AddSingleton<RabbitMqConnectionProvider>();
        services.AddSingleton<IRabbitMqPublisher, RabbitMqPublisher>();
        if (ConfigurationHelper.GetBoolean("SignalR.Intermediate.RabbitMq", false))
        {
            services.AddHostedService<BatchAnnouncementMessageConsumerService>();
            services.AddHostedService<OpticalSortMessageConsumerService>();
        }

        services.AddHealthChecks()
            .AddDbContextHealthCheck<IDalBase>("base", "DalBaseWrapper")
            .AddDbContextHealthCheck<IDalApports>("apports", "DalApportsWrapper")
            .AddDbContextHealthCheck<IDalSolrinex>("solrinex", "DalSolrinexWrapper")
            .AddMemoryHealthCheck("memory_check");

        HttpLoggingConfig.ConfigureServices(services);
        FusionCacheConfig.ConfigureServices(services);
        if (ConfigurationHelper.GetBoolean("Swagger", true))
        {
            SwaggerConfig.ConfigureServices(services);
        }
    }

    public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IHostApplicationLifetime applicationLifetime)
    {
        if (ConfigurationHelper.GetBoolean("Swagger", true))
        {
            SwaggerConfig.ConfigureApp(app);
        }
        HttpLoggingConfig.ConfigureApp(app, null);

        Id.Service.Base.ServiceProvider.ServiceAccessor = new ServiceAccessor(app.ApplicationServices.GetRequiredService<IServiceProvider>());

        app.UseMiddleware<UserLoginMiddleware>();
        app.UseMiddleware<TenantInfoMiddleware>();

        HttpHelper.Configure(app.ApplicationServices.GetRequiredService<IHttpContextAccessor>());
        LoginValidation.Keepers.Clear();
        LoginValidation.Keepers.Add(new HttpContextUserLoginKeeper());

        app.UseExceptionHandler(c => c.Run(async (context) =>
        {
            await ErrorsHandler.HandleError(context);
        }));

        app.UseRouting();
        app.UseAuthorization();
        app.UseCors(CorsConfig.ApiCorsPolicyName);
        app.UseEndpoints(endpoints =>
        {
            endpoints.MapHealthChecks("/health", new HealthCheckOptions { ResponseWriter = HealthCheckResponseTools.WriteResponse });
            endpoints.MapControllers();
            endpoints.MapHub<BatchAnnouncementNotificationHub>("/BatchAnnouncementNotificationHub");
            endpoints.MapHub<OpticalSortNotificationHub>("/OpticalSortNotificationHub");
        });

        // Tokens are loaded at start and stored on ApplicationStopping, so logins survive a normal
        // restart.
        TokensHandler.LoadTokens(env);
        applicationLifetime.ApplicationStopping.Register(TokensHandler.StoreTokens);
    }
}
