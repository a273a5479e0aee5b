/*
 * Entry point that sets up NLog from the application settings, builds the web application through
 * Startup and runs it until shutdown. Startup failures are logged as fatal and rethrown.
 */
using NLog;
using NLog.Web;

namespace Id.Cuverie.WebApi.Net;

public class Program
{
    public static void Main(string[] args)
    {
        // NLog: setup the logger first to catch all errors
        var logger = NLog.LogManager.Setup().LoadConfigurationFromAppSettings().GetCurrentClassLogger();

        try
        {
            logger.Debug("Initializing host");
            var app = BuildWebApplication(args);
            app.Run();
        }
        catch (Exception ex)
        {
            logger.Fatal(ex, "Failed to initialize");
            throw;
        }
        finally
        {
            // Shutdown flushes buffered log targets, so a fatal message written just before the
            // process exits is not lost.
            NLog.LogManager.Shutdown();
        }
    }

    private static WebApplication BuildWebApplication(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);

        // NLog: Setup NLog for Dependency injection
        builder.Logging.ClearProviders();
        builder.Logging.AddNLogWeb();

        var startup = new Startup(builder.Configuration);
        startup.ConfigureServices(builder.Services);

        var app = builder.Build();
        // Configure has to run after Build because it reads app.ApplicationServices. The
        // service-provider argument is passed as null because Configure takes its services from
        // app.
        startup.Configure(app, app.Environment, null, app.Lifetime);

        return app;
    }
}
