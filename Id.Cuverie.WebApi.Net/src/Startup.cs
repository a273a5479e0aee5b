/*
 * Wires the service container and the HTTP pipeline. ConfigureServices first builds the separate
 * Autofac container, then registers MVC with its filters, JSON settings and model binders. It also
 * registers the background queue, health checks, and, depending on ConfigurationHelper switches,
 * HSTS and telemetry. Configure sets static accessors that other code reads
 * (ServiceProvider.ServiceAccessor, HttpHelper, LoginValidation.Keepers), orders the middleware,
 * maps the health and controller endpoints, loads tokens at startup and stores them when the
 * application stops.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.WebApi.Net.AppStart;
using BriroDor.Base;
using Id.Security.Base;
using Id.Service.Base;
using Id.Service.Middlewares;
using Id.Service.Serialization;
using Id.Service.Tools;
using Id.Service.WebApiCore.Config;
using Id.Service.WebApiCore.Diagnostics;
using Id.Service.WebApiCore.Filters;
using Id.Service.WebApiCore.Handlers;
using Id.Service.WebApiCore.Hosting;
using Id.Service.WebApiCore.Middlewares;
using Id.Service.WebApiCore.ModelBinding;
using Id.Service.WebApiCore.Tools;
using Microsoft.AspNetCore.Http.Json;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using System.Configuration;
using Id.Common.Serialization;

namespace Id.Cuverie.WebApi.Net;

public class Startup
{
    public Startup(IConfiguration configuration)
    {
        Configuration = configuration;
    }

    public IConfiguration Configuration { get; }

    public void ConfigureServices(IServiceCollection services)
    {
        // The Autofac container is built and published globally here; it is separate from the
        // IServiceCollection registrations that follow.
        AutofacFactoryConfig.Configure();

        CorsConfig.Configure(services);

        services.AddScoped<IDalCuverie, DalCuverie>();
        services.AddScoped<TenantInfo>();

        services.AddControllers(options =>
        {
            options.Filters.Add(new LoggingFilter());
            options.Filters.Add(new SecurityFilter());
            options.Filters.Add(new SerializationFilter());
            // The models are compiled with nullable annotations on: their non-nullable reference
            // properties stay optional in requests, as they were written.
            options.SuppressImplicitRequiredAttributeForNonNullableReferenceTypes = true;
        })
        .AddJsonOptions(options =>
        {
            // AddJsonOptions governs controller input and output, while ConfigureHttpJsonOptions
            // below governs the Microsoft.AspNetCore.Http JSON options. The two blocks must be
            // kept identical to serialize the same way.
            options.JsonSerializerOptions.TypeInfoResolver = CustomTypeInfoResolver.Default;
            options.JsonSerializerOptions.Converters.Add(new CustomDateTimeConverter());
            options.JsonSerializerOptions.Converters.Add(new CustomDateTimeOffsetConverter());
            options.JsonSerializerOptions.AllowTrailingCommas = true;
        });

        services.ConfigureHttpJsonOptions(options =>
        {
            options.SerializerOptions.TypeInfoResolver = CustomTypeInfoResolver.Default;
            options.SerializerOptions.Converters.Add(new CustomDateTimeConverter());
            options.SerializerOptions.Converters.Add(new CustomDateTimeOffsetConverter());
            options.SerializerOptions.AllowTrailingCommas = true;
        });
        MediatorConfig.ConfigureServices(services);

        services.AddMvcCore(options =>
            {
                // Each provider is inserted at position 0, so the later one goes first.
                // JsonStringEnumBinderProvider is consulted before DecodePathStringBinderProvider,
                // and both run before the built-in binders.
                options.ModelBinderProviders.Insert(0, new DecodePathStringBinderProvider());
                options.ModelBinderProviders.Insert(0, new JsonStringEnumBinderProvider());
            })
            .ConfigureApplicationPartManager(pm =>
            {
                // Clearing removes the default controller discovery, so only
                // ControllerConventionFeatureProvider decides which types become controllers.
                pm.FeatureProviders.Clear();
                pm.FeatureProviders.Add(new ControllerConventionFeatureProvider());
            });

        services.AddHttpContextAccessor();
        services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();

        services.AddSingleton<QueuedHostedService, QueuedHostedService>();
        services.AddHostedService<QueuedHostedService>();
        services.AddSingleton<IBackgroundTaskQueue>(options =>
        {
            // A missing or non-numeric BackgroundQueueCapacity falls back to 100; for example,
            // "abc" gives a queue of 100. The factory runs once, on first resolution, because the
            // queue is a singleton.
            if (!int.TryParse(System.Configuration.ConfigurationManager.AppSettings["BackgroundQueueCapacity"], out var queueCapacity))
            {
                queueCapacity = 100;
            }
            return new BackgroundTaskQueue(queueCapacity);
        });

        // HSTS options are registered only when both HTTPS and enforced security are on.
        if (ConfigurationHelper.WithRequiredHttps() && ConfigurationHelper.WithEnforcedSecurity())
        {
            services.AddHsts(c =>
            {
                c.MaxAge = TimeSpan.FromDays(90);
                c.IncludeSubDomains = true;
                c.Preload = true;
            });
        }


        services.AddHealthChecks()
            .AddDbContextHealthCheck<IDalCuverie>("cuverie", "DalCuverieWrapper")
            .AddMemoryHealthCheck("memory_check");

        HttpLoggingConfig.ConfigureServices(services);
        FusionCacheConfig.ConfigureServices(services);
        SwaggerConfig.ConfigureServices(services);
        if (ConfigurationHelper.WithTelemetry())
        {
            OpenTelemetryConfig.ConfigureServices(services);
        }
    }

    public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IServiceProvider? svp, IHostApplicationLifetime applicationLifetime)
    {
        if (env.IsDevelopment())
        {
            app.UseDeveloperExceptionPage();
        }

        if (ConfigurationHelper.WithSwagger())
        {
            SwaggerConfig.ConfigureApp(app);
        }
        HttpLoggingConfig.ConfigureApp(app, null);

        // The static accessor is set before any middleware is added, so code that resolves
        // services through it works for every request.
        Id.Service.Base.ServiceProvider.ServiceAccessor = new ServiceAccessor(app.ApplicationServices.GetRequiredService<IServiceProvider>());

        if (ConfigurationHelper.WithEnforcedSecurity())
        {
            app.UseMiddleware<SecurityHttpHeadersMiddleware>();
        }
        app.UseMiddleware<UserLoginMiddleware>();

        app.UseMiddleware<TenantInfoMiddleware>();

        HttpHelper.Configure(app.ApplicationServices.GetRequiredService<IHttpContextAccessor>());
        // Clearing first leaves HttpContextUserLoginKeeper as the only keeper, even if Configure
        // runs more than once.
        LoginValidation.Keepers.Clear();
        LoginValidation.Keepers.Add(new HttpContextUserLoginKeeper());

        // UseExceptionHandler only catches exceptions from middleware added after it. Exceptions
        // thrown in the security-header, login or tenant middleware above therefore do not reach
        // ErrorsHandler, and moving a middleware across this line changes that.
        app.UseExceptionHandler(c => c.Run(async (context) =>
        {
            await ErrorsHandler.HandleError(context);
        }));

        if  (ConfigurationHelper.WithRequiredHttps())
        {
            app.UseHttpsRedirection();
        }

        app.UseStaticFiles();
        // Routing has to be added before UseAuthorization and UseEndpoints so that the endpoint is
        // selected when they run.
        app.UseRouting();
        app.UseAuthorization();
        app.UseCors("ApiPolicy");
        app.UseEndpoints(endpoints =>
        {
            // RequireHost restricts /health to the configured hosts (localhost by default), so
            // requests carrying any other Host header do not match this endpoint.
            endpoints.MapHealthChecks("/health", ConfigurationHelper.GetHealthCheckOptions())
                .RequireHost(ConfigurationHelper.GetHealthCheckHosts());
            endpoints.MapControllers();

        });

        // Tokens are loaded during Configure, before app.Run starts serving requests.
        TokensHandler.LoadTokens(env);

        // The callback runs once the host signals ApplicationStopping, storing tokens before
        // shutdown completes.
        var stopTokenRegistration = applicationLifetime.ApplicationStopping.Register(() =>
        {
            TokensHandler.StoreTokens();
        });
    }
}
