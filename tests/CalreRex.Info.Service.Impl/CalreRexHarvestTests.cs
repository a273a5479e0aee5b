/*
 * Harvest-side HTTP tests on company WX1. A static field starts the OutsideServices process once
 * per run, and its url is bound as @u on every Execute call, so the seeded API profile WVTK points
 * at it. Setup seeds weighing W1 of center WC1 in 1999; Execute always deletes the seeded rows
 * before running its SQL.
 */
using System.Diagnostics;
using System.Net;
using Id.Tests.Infrastructure;
using Xunit;

namespace Id.Tests.CalreRexApi;

/// <summary>
/// Weighing, execution, parcel, declaration, surface and capital routes, on company WX1, a weighing
/// of center WC1 in 1999 and a Viniteca profile WVTK pointing at the OutsideServices stand-in.
/// </summary>
[Collection(CalreRexHostCollection.Name)]
public class CalreRexHarvestTests(CalreRexHost host) : IAsyncLifetime
{
    /// <summary>One stand-in for the whole run: the host caches the Viniteca url and callers.</summary>
    internal static readonly string VinitecaUrl = StartViniteca();

    /// <summary>
    /// Weighing W1 is keyed the same way in three tables; pbprapp gives it variety WPN, which later
    /// comes back as a break value.
    /// </summary>
    public Task InitializeAsync() => Execute(
        "SET SESSION sql_mode = ''; INSERT INTO psociet (CODSOC_SO) VALUES ('WX1');" +
        "INSERT INTO pbpvent (ANNEEV_XX, CNTPES_XX, NUMERO_BP, IDTAPP_BP, TRCNSU_BP) VALUES ('1999', 'WC1', 'W1', 1, 0);" +
        "INSERT INTO pbprapp (ANNEEV_XX, CNTPES_XX, NUMERO_BP, IDTAPP_BP, TRCNSU_BP, CODCEP_CE) VALUES ('1999', 'WC1', 'W1', 1, 0, 'WPN');" +
        "INSERT INTO pbpesee (ANNEEV_XX, CNTPES_XX, NUMERO_BP, DATPES_BP, HEUPES_BP) VALUES ('1999', 'WC1', 'W1', '19990910', '0830');" +
        "INSERT INTO ppargen (ANNEEV_XX, CODPAR_PG, VALEUR_PG) VALUES ('', 'MCU_APIVTK_PROFIL', 'WVTK'), ('', 'MCU_APIVTK_ENTITY', 'WROOT');" +
        "INSERT INTO papient (CODAPI_AP, URLAPI_AP) VALUES ('WVTK', @u)");

    /// <summary>
    /// Empty SQL leaves only the deletions.
    /// </summary>
    public Task DisposeAsync() => Execute("");

    /// <summary>
    /// Only success is checked; most of these routes ask for 2024, a year with no seeded rows.
    /// </summary>
    [Theory]
    [InlineData("GET", "BonPeseeServices/bon/2024", null)]
    [InlineData("GET", "LignePeseeServices/daily/2024/WC1/?ruptures=Centre&ruptures=Livreur", null)]
    [InlineData("GET", "RealiseServices/realise/pressoir/WX1/2024/", null)]
    [InlineData("GET", "RealiseServices/realise/livreur/WX1/2024/", null)]
    [InlineData("GET", "HarvestParcelServices?annee=2024", null)]
    [InlineData("GET", "HarvestParcelEntityServices?annee=2024", null)]
    [InlineData("GET", "DeclarationRecolteServices/annees_documents/WX1", null)]
    [InlineData("GET", "SurfacesServices/2024", null)]
    [InlineData("GET", "CapitalSocialServices/etat/WX1/Part", null)]
    public async Task RouteAnswers(string method, string route, string? json)
    {
        var response = await host.Send(method, route, json);
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task DailyDeliveriesGiveOneValuePerBreak()
    {
        // The two breaks, Centre and CepagePese, are expected to yield WC1 and WPN for weighing
        // W1.
        var response = await host.Get("LignePeseeServices/daily/1999/WC1/?ruptures=Centre&ruptures=CepagePese");

        Assert.Contains("\"criteres\":[\"WC1\",\"WPN\"]", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task DailyDeliveriesNeedABreak()
    {
        // With no ruptures parameter the route answers with an error text.
        var response = await host.Get("LignePeseeServices/daily/1999/WC1/");

        Assert.Contains("There must be at least one break", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task CapitalStateRefusesUnknownCompany()
    {
        // WZZ is never seeded, so the route is expected to refuse it.
        var response = await host.Get("CapitalSocialServices/etat/WZZ/Part");

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
    }

    /// <summary>Starts the OutsideServices stand-in on a free port; it stops with the test run.</summary>
    private static string StartViniteca()
    {
        // FreePort supplies the port, and the child takes the url through --urls.
        var url = $"http://127.0.0.1:{CalreRexHost.FreePort()}";
        var process = Process.Start(new ProcessStartInfo("dotnet", $"OutsideServices.dll --urls {url}") { WorkingDirectory = AppContext.BaseDirectory })!;
        // Killing the tree on process exit keeps the child from outliving the test run.
        AppDomain.CurrentDomain.ProcessExit += (_, _) => process.Kill(true);
        using var client = new HttpClient();
        // Polls the login route up to 60 times with 250 ms pauses, about 15 seconds in all; a
        // request that throws counts as not ready. .Result blocks because this runs from a static
        // field initializer. After the last try the url is returned anyway.
        for (var i = 0; i < 60 && !client.GetAsync(url + "/viniteca/LoginViniteca/w").ContinueWith(t => t.IsCompletedSuccessfully).Result; i++)
        {
            Thread.Sleep(250);
        }
        // The returned url ends with /viniteca and is stored in papient as the profile's base.
        return url + "/viniteca";
    }

    /// <summary>Removes the test rows, then runs sql with the Viniteca url as @u.</summary>
    private static Task Execute(string sql) => Db.Scalar("calrerex_apports",
            "DELETE FROM psociet WHERE CODSOC_SO = 'WX1'; DELETE FROM pbpvent WHERE CNTPES_XX = 'WC1'; DELETE FROM pbprapp WHERE CNTPES_XX = 'WC1';" +
            "DELETE FROM pbpesee WHERE CNTPES_XX = 'WC1'; DELETE FROM ppargen WHERE VALEUR_PG IN ('WVTK', 'WROOT'); DELETE FROM papient WHERE CODAPI_AP = 'WVTK';" + sql, ("@u", VinitecaUrl));
}
