/*
 * Runs the CalreRex web host as a child dotnet process and checks its HTTP routes end to end.
 * CalreRexHost is an xUnit fixture. Its InitializeAsync writes two users and a session row into
 * the base database, then Start launches the host on a free loopback port, waits for health to
 * answer and signs the level-0 user in. Send puts the resulting token in the UserId header.
 * CalreRexHostCollection shares one host across every class in the collection, and DisposeAsync
 * kills the process tree and deletes the rows. CalreRexRedisHost is a separate class fixture built
 * from CalreRexHostCopy, with a Redis login provider setting in place of the Simple one.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Net.Sockets;
using Id.Tests.Infrastructure;
using Xunit;

namespace Id.Tests.CalreRexApi;

/// <summary>
/// Starts the CalreRex host as its own process (so it reads CalreRex.WebApi.Net.dll.config) on a free
/// port, with a level 0 user signed in through a connection-list session and a level 1 user with a
/// password.
/// </summary>
public sealed class CalreRexHost : IAsyncLifetime
{
    /// <summary>
    /// These constants are used both in the seeded rows and in the requests, so the two always
    /// agree.
    /// </summary>
    public const string Admin = "H16ADM";
    public const string User = "H16USR";
    public const string Password = "h16pass";
    public const string Signature = "h16signature";

    /// <summary>
    /// Kept so DisposeAsync can kill the host it started.
    /// </summary>
    private Process? process;

    public HttpClient Client { get; } = new();

    /// <summary>
    /// Stays empty until InitializeAsync has signed in.
    /// </summary>
    public string Token { get; private set; } = "";

    public async Task InitializeAsync()
    {
        // Execute deletes first, so a run that stopped midway leaves no duplicates. The admin is
        // level 0 with an empty password. The user is level 1 with the password. The session row
        // ties the admin to the signature with instant 7.
        await Execute(
            "INSERT INTO butilis (ACTIVE_XX, CODUTI_UT, MOTPAS_UT, METHOD_XX, NIVEAU_UT, NOMUTI_UT, OBSERV_UT, ORDRES_XX) VALUES ('O', @a, '', '', 0, @a, '', 0), ('O', @u, @p, '', 1, @u, '', 0);" +
            "INSERT INTO blstcon (CODUTI_UT, DATCNX_LS, HEUCNX_LS, IDTRES_LS, INSTAN_XX, SIGNAT_LS) VALUES (@a, '20240901', '0800', @a, 7, @s)");

        (process, Token) = await Start(Client, AppContext.BaseDirectory, Admin, Signature);
    }

    /// <summary>
    /// Starts the host from the folder on a free port, waits for it to answer and signs the level-0
    /// user in through its session row (instant 7).
    /// </summary>
    internal static async Task<(Process, string)> Start(HttpClient client, string folder, string user, string signature)
    {
        // The base address is set before launch so that --urls and later relative routes use the
        // same address. Its trailing slash makes "health" resolve under it.
        client.BaseAddress = new Uri($"http://127.0.0.1:{FreePort()}/");
        // The working directory is the folder so the host finds its dll and config there.
        var process = Process.Start(new ProcessStartInfo("dotnet", $"CalreRex.WebApi.Net.dll --urls {client.BaseAddress}")
        {
            WorkingDirectory = folder,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        })!;
        // Reading both redirected streams keeps the child from blocking once a pipe buffer fills.
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        // Up to 120 tries, 500 ms apart (about a minute), stopping early if the process exits.
        // Only HttpRequestException is retried, so any HTTP reply, even an error status, ends the
        // wait. If the host never answers, the sign-in below is what fails.
        for (var i = 0; i < 120 && !process.HasExited; i++)
        {
            try
            {
                await client.GetAsync("health");
                break;
            }
            catch (HttpRequestException)
            {
                await Task.Delay(500);
            }
        }

        // Instant 7 must match the seeded session row; InternalSignInRefusesOtherInstant shows 8
        // is refused.
        var signin = await client.PostAsJsonAsync("UserConnectionServices/internalsignin/", new { user, signature, instant = 7 });
        signin.EnsureSuccessStatusCode();
        return (process, (await signin.Content.ReadFromJsonAsync<Login>())!.UserToken);
    }

    /// <summary>A port no listener holds right now, for a process the test starts.</summary>
    internal static int FreePort()
    {
        // Port 0 makes the OS pick an unused port. The listener is stopped so the host can bind
        // that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public async Task DisposeAsync()
    {
        // Kill(true) ends the whole process tree, not only the dotnet launcher.
        process?.Kill(true);
        Client.Dispose();
        // An empty sql runs only the deletes.
        await Execute("");
    }

    /// <summary>Removes the test user rows, then runs sql with the same parameters.</summary>
    private static Task Execute(string sql) => Db.Scalar("calrerex_base", "DELETE FROM butilis WHERE CODUTI_UT IN (@a, @u); DELETE FROM blstcon WHERE SIGNAT_LS = @s;" + sql,
        ("@a", Admin), ("@u", User), ("@p", Password), ("@s", Signature));

    public Task<HttpResponseMessage> Get(string route, bool signedIn = true) => Send("GET", route, null, signedIn);

    /// <summary>Sends the JSON body (when given) to the route with the given method.</summary>
    public Task<HttpResponseMessage> Send(string method, string route, string? json, bool signedIn = true)
    {
        // The route is relative, so it resolves against the base address set in Start.
        var request = new HttpRequestMessage(new HttpMethod(method), route);
        if (json != null)
        {
            request.Content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");
        }
        if (signedIn)
        {
            // The token goes in a plain UserId header, not an Authorization header.
            request.Headers.Add("UserId", Token);
        }
        return Client.SendAsync(request);
    }

    public record Login(string UserToken);
}

/// <summary>The test classes that share one running CalreRex host.</summary>
[CollectionDefinition(Name)]
public class CalreRexHostCollection : ICollectionFixture<CalreRexHost>
{
    public const string Name = "CalreRex host";
}

[Collection(CalreRexHostCollection.Name)]
public class CalreRexApiTests(CalreRexHost host)
{
    /// <summary>
    /// A signed-in GET on each route must return 200.
    /// </summary>
    [Theory]
    [InlineData("AnnexePrixServices/2024/")]
    [InlineData("AnneeServices/annees/")]
    [InlineData("ApportsServices/stock/X1")]
    [InlineData("ArticleServices")]
    [InlineData("CategorieRubriqueServices")]
    [InlineData("CentreServices")]
    [InlineData("CepageServices")]
    [InlineData("CiviliteServices")]
    [InlineData("CommandeStockServices?societe=X1")]
    [InlineData("CommuneServices")]
    [InlineData("ContratServices/contrat/tiers/X1/X1/2024/")]
    [InlineData("CourtierServices/courtiers/2024/")]
    [InlineData("DestinataireServices/destinataires/2024/")]
    [InlineData("DocumentFacturationServices/factures/2024/X1")]
    [InlineData("DroitDonneeCueilletteServices")]
    [InlineData("DroitsDestinataireServices/buyer/2024/X1/")]
    [InlineData("DroitsVendangeServices/mex/2024/X1")]
    [InlineData("EquipeServices")]
    [InlineData("FamilleProduitServices")]
    [InlineData("FavorisServices/favoris/donnees/X1/")]
    [InlineData("FractionServices")]
    [InlineData("HistoriqueActionQuaiServices")]
    [InlineData("IdentifiantComptableTiersServices")]
    [InlineData("LotPaletteCueilletteServices/2024")]
    [InlineData("LotRaisinServices/2024/X1/")]
    [InlineData("LotStockServices")]
    [InlineData("MarcServices/2024/X1/")]
    [InlineData("MessageServices")]
    [InlineData("NoteQualiteServices")]
    [InlineData("ParametreServices/modules/")]
    [InlineData("ParticulariteArticleServices/1")]
    [InlineData("ParticulariteCentreServices/1")]
    [InlineData("ParticulariteCueilletteServices/1")]
    [InlineData("ParticulariteLotServices/1")]
    [InlineData("ParticulariteSocieteServices/1")]
    [InlineData("ParticulariteTiersServices/1")]
    [InlineData("PressoirServices/pressoirs/2024/")]
    [InlineData("ProduitServices")]
    [InlineData("ProspectServices/prospects/")]
    [InlineData("QualityCriterionServices")]
    [InlineData("RegionServices")]
    [InlineData("RegleEngagementServices")]
    [InlineData("RegroupementCruServices")]
    [InlineData("RepriseLaissezPasserServices")]
    [InlineData("ResponsableServices")]
    [InlineData("RubriqueServices/2024")]
    [InlineData("SolrinexSocieteServices")]
    [InlineData("SolrinexTiersServices")]
    [InlineData("StockServices/physique/X1")]
    [InlineData("SystemePeseeServices")]
    [InlineData("TenantServices")]
    [InlineData("TransfertLotServices/2024/X1/")]
    [InlineData("TypeFractionServices")]
    [InlineData("UniteServices")]
    [InlineData("UniteTareServices")]
    [InlineData("UtilisateurServices")]
    [InlineData("VehiculeServices")]
    [InlineData("VerrouCueilletteServices/2024-09-01/X1/")]
    [InlineData("UserConnectionServices/isconnected/")]
    public async Task RouteAnswersSignedInUser(string route)
    {
        var response = await host.Get(route);

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }

    [Fact]
    public async Task UnknownPieceIsNotFound()
    {
        // A piece code the seed never creates must yield 404.
        var response = await host.Get("StockPieceServices/bon/X1");

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
    }

    [Fact]
    public async Task SettingALinkedProfileWithoutHarvestParametersIsNotFound()
    {
        // The admin gets the linked profile P30, and its putimcu rows are removed, so no harvest
        // parameters exist for that user.
        const string clean = "DELETE FROM putiprf WHERE PROFIL_CU = 'P30'; DELETE FROM putimcu WHERE CODUTI_UT = @a;";
        await Db.Scalar("calrerex_apports", clean + "INSERT INTO putiprf (CODUTI_UT, PROFIL_CU) VALUES (@a, 'P30')", ("@a", CalreRexHost.Admin));
        try
        {
            var response = await host.Send("PUT", "ParametreServices/parametre/utilisateur/cueillette/profile/P30", null);

            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
        }
        finally
        {
            // The finally block restores the database even when the assertion fails.
            await Db.Scalar("calrerex_apports", clean, ("@a", CalreRexHost.Admin));
        }
    }

    [Fact]
    public async Task ExternalCallerQueuesAPatchOfItsExistingThirdByItsOwnCode()
    {
        const string clean = "DELETE FROM gtiersp WHERE CODTIE_TI = 'T31'; DELETE FROM gtieptc WHERE CODEXT_TI = 'E31';";
        // Writes to the solrinex database: third T31 carrying external code E31.
        await Db.Scalar("solrinex", clean + "SET SESSION sql_mode = ''; INSERT INTO gtiersp (CODTIE_TI, CODEXT_TI, TRCMOD_TI) VALUES ('T31', 'E31', NOW())");
        try
        {
            var request = new HttpRequestMessage(HttpMethod.Post, "SolrinexTiersServices/submit") { Content = JsonContent.Create(new { code = "E31", contacts = Array.Empty<object>() }) };
            request.Headers.Add("UserId", host.Token);
            // This header marks the caller as external, so the body's code is read as its own code
            // E31.
            request.Headers.Add("x-ids-type-identite", "EXT");
            var response = await host.Client.SendAsync(request);

            Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
            // The queued patch row must map E31 back to T31.
            Assert.Equal("T31", await Db.Scalar("solrinex", "SELECT CODTIE_TI FROM gtieptc WHERE CODEXT_TI = 'E31'"));
        }
        finally
        {
            await Db.Scalar("solrinex", clean);
        }
    }

    [Fact]
    public async Task ServiceRefusesCallerWithoutLogin()
    {
        // Without the UserId header the service answers 405, not 401.
        var response = await host.Get("ArticleServices", signedIn: false);

        Assert.Equal(HttpStatusCode.MethodNotAllowed, response.StatusCode);
    }

    [Fact]
    public async Task SignInGivesTokenForRightPassword()
    {
        var response = await host.Client.PostAsJsonAsync("UserConnectionServices/signin/", new { user = CalreRexHost.User, pass = CalreRexHost.Password });

        response.EnsureSuccessStatusCode();
        Assert.NotEmpty((await response.Content.ReadFromJsonAsync<CalreRexHost.Login>())!.UserToken);
    }

    [Fact]
    public async Task SignInRefusesWrongPassword()
    {
        var response = await host.Client.PostAsJsonAsync("UserConnectionServices/signin/", new { user = CalreRexHost.User, pass = "wrong" });

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }

    [Fact]
    public async Task SignInRefusesLevelZeroUser()
    {
        var response = await host.Client.PostAsJsonAsync("UserConnectionServices/signin/", new { user = CalreRexHost.Admin, pass = "" });

        // Checks the body for the exception name, since the test does not rely on a status code
        // for this refusal.
        Assert.Contains("UnauthorizedAccessException", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task InternalSignInRefusesOtherInstant()
    {
        var response = await host.Client.PostAsJsonAsync("UserConnectionServices/internalsignin/", new { user = CalreRexHost.Admin, signature = CalreRexHost.Signature, instant = 8 });

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }

    [Fact]
    public async Task HealthReportsTheDatabases()
    {
        var response = await host.Get("health", signedIn: false);

        Assert.Contains("Healthy", await response.Content.ReadAsStringAsync());
    }

    [Theory]
    [InlineData("OpticalSortNotificationHub")]
    [InlineData("BatchAnnouncementNotificationHub")]
    public async Task NotificationHubNegotiates(string hub)
    {
        // Negotiation is posted with no body and no login.
        var response = await host.Client.PostAsync($"{hub}/negotiate?negotiateVersion=1", null);

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }
}

/// <summary>The host copy that keeps logins in Redis. Needs Redis (scripts/start-services.sh).</summary>
public sealed class CalreRexRedisHost() : CalreRexHostCopy("H19ADM", "h19signature", "key=\"LoginProviderType\" value=\"Simple\" />",
    $"key=\"LoginProviderType\" value=\"Redis\" /><add key=\"LoginProvider.Redis.Connection\" value=\"{Environment.GetEnvironmentVariable("ID_REDIS") ?? "localhost:6379"}\" />");

/// <summary>
/// A class fixture, so this class gets its own Redis-backed host instead of the shared one.
/// </summary>
public class CalreRexRedisLoginTests(CalreRexRedisHost host) : IClassFixture<CalreRexRedisHost>
{
    [Fact]
    public async Task InternalSignInStoresItsTenantForTheLaterCalls()
    {
        // The token comes from the internal sign-in done at startup. This route succeeds only if
        // that login's tenant was stored and restored through Redis.
        var request = new HttpRequestMessage(HttpMethod.Get, "DroitsVendangeServices/mex/2024/X1");
        request.Headers.Add("UserId", host.Token);

        var response = await host.Client.SendAsync(request);

        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
    }
}
