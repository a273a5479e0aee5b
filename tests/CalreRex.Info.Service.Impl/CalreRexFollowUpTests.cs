/*
 * HTTP tests of the harvest follow-up routes. InitializeAsync and DisposeAsync both go through
 * Sql, so the 2092 rows are deleted before they are inserted and deleted again afterwards. A
 * theory sends one request per route; a SignalR test waits for optical sort results pushed to the
 * user; one test starts a second host process after writing a module parameter.
 */
using System.Net;
using Id.Tests.Infrastructure;
using Microsoft.AspNetCore.SignalR.Client;
using Xunit;

namespace Id.Tests.CalreRexApi;

/// <summary>
/// Harvest follow-up controllers. Each test gets year 2092 with team FE, center F1 and pallet FP1
/// (vehicle FV left F1 for F2 just now), and optical sort settings for the signed-in user.
/// </summary>
[Collection(CalreRexHostCollection.Name)]
public class CalreRexFollowUpTests(CalreRexHost host) : IAsyncLifetime
{
    /// <summary>
    /// Each case gives the method, route, optional body, expected status and a fragment of the
    /// body; an empty fragment makes the check on the body pass on any reply.
    /// </summary>
    [Theory]
    [InlineData("GET", "PaletteCueilletteServices/2092/", null, HttpStatusCode.OK, "\"identifiant\":\"FP1\"")]
    [InlineData("POST", "SuiviCueilletteServices/avancement/", "{\"annee\":\"2092\",\"idtSurfaceViniteca\":\"FV1\",\"avancement\":10,\"equipe\":\"FE\",\"dateHeureSaisie\":\"2092-09-01T08:00:00\"}", HttpStatusCode.OK, "\"utilisateur\":\"H16ADM\"")]
    [InlineData("GET", "SuiviCueilletteServices/etat/2092/viniteca/", null, HttpStatusCode.NotFound, "")]
    [InlineData("GET", "SuiviVehiculesCueilletteServices/2092/F1/", null, HttpStatusCode.OK, "\"vehicule\":\"FV\"")]
    [InlineData("GET", "ReportPaletteCueilletteServices/2092/?rupture=dateCreation", null, HttpStatusCode.OK, "\"palettes\":1,\"ruptures\":[\"2092-09-01\"]")]
    [InlineData("GET", "AssociationPaletteLotsServices/etat/2092/F1", null, HttpStatusCode.OK, "\"centre\":\"F1\"")]
    [InlineData("POST", "InterfacesPaletteCueilletteServices/vinitecaTransportTickets/2092", "{\"identifiants\":[]}", HttpStatusCode.OK, "")]
    [InlineData("POST", "InterfacesPaletteCueilletteServices/p2wIntakeTickets/2092", "{\"identifiants\":[]}", HttpStatusCode.OK, "")]
    [InlineData("POST", "InterfacesPaletteCueilletteServices/p2wAdvancements/2092", "{\"identifiants\":[]}", HttpStatusCode.OK, "")]
    [InlineData("POST", "AnnonceLotServices/triggerDisplay", "{\"bascule\":\"B1\",\"centre\":\"F1\",\"utilisateur\":\"H16ADM\",\"numeroPalette\":\"FP1\",\"associations\":[{\"lot\":\"L1\",\"nombreCaisses\":2}]}", HttpStatusCode.OK, "")]
    public async Task RouteAnswers(string method, string route, string? json, HttpStatusCode status, string expected)
    {
        // A null json is passed through as is for the GET cases.
        var response = await host.Send(method, route, json);

        var body = await response.Content.ReadAsStringAsync();
        // The status is compared by hand so that the body becomes the failure message.
        Assert.True(response.StatusCode == status, body);
        Assert.Contains(expected, body);
    }

    [Fact]
    public async Task OpticalSortResultsReachTheUsersScreen()
    {
        // The hub connection carries the same UserId token as the HTTP calls, which ties it to the
        // signed-in user.
        await using var hub = new HubConnectionBuilder()
            .WithUrl(new Uri(host.Client.BaseAddress!, "OpticalSortNotificationHub"), o => o.Headers.Add("UserId", host.Token))
            .Build();
        // TrySetResult keeps the first notification and ignores any later ones.
        var received = new TaskCompletionSource<string>();
        hub.On<string>("ResultsNotification", json => received.TrySetResult(json));
        await hub.StartAsync();
        // Activate is invoked before the results are posted, and the test relies on that order.
        await hub.InvokeAsync("Activate");

        // Posts results for H16ADM, the user whose putimcu settings are seeded.
        var response = await host.Send("POST", "TriOptiqueServices/resultats", "{\"utilisateur\":\"H16ADM\",\"criteres\":[{\"critere\":\"FC\",\"valeur\":\"12\"}]}");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // WaitAsync fails the test after five seconds instead of letting it hang.
        Assert.Contains("\"valeur\":\"12\"", await received.Task.WaitAsync(TimeSpan.FromSeconds(5)));
    }

    /// <summary>The module flag is read once per process, so a host of its own starts after the row.</summary>
    [Fact]
    public async Task TeamFollowUpAnswersWhenModuleIsOn()
    {
        // The row is written before the new host starts; DisposeAsync's deletions remove it
        // afterwards.
        await Sql("INSERT INTO ppargen (ANNEEV_XX, CODPAR_PG, CODUTI_UT, VALEUR_PG) VALUES ('', 'MODULE_SUIVIEQU', 'F', '1')");
        using var client = new HttpClient();
        // Start launches a separate host with the admin user and signature and returns its process
        // and the token for its requests.
        var (process, token) = await CalreRexHost.Start(client, AppContext.BaseDirectory, CalreRexHost.Admin, CalreRexHost.Signature);
        try
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "SuiviEquipeServices/2092");
            request.Headers.Add("UserId", token);
            var response = await client.SendAsync(request);

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        }
        finally
        {
            // Kill(true) stops the whole process tree, also when an assertion failed.
            process.Kill(true);
        }
    }

    /// <summary>
    /// Pallet FP1 is in state ENC with vehicle FV from F1 to F2. Its action is stamped with NOW(),
    /// which matches the class note that the vehicle left just now.
    /// </summary>
    public Task InitializeAsync() => Sql(
        "SET SESSION sql_mode = '';" +
        "INSERT INTO pannees (ANNEEV_XX, ECOURS_AE) VALUES ('2092', 0); INSERT INTO pequipe (ACTIVE_XX, CODEQU_EQ, ORDRES_XX) VALUES (1, 'FE', 0);" +
        "INSERT INTO pcentre (ACTIVE_XX, CODCEN_CN) VALUES (1, 'F1'); INSERT INTO putimcu (CODUTI_UT, IDTOPT_CU, ECROPT_CU) VALUES ('H16ADM', 'FP', '1');" +
        "INSERT INTO pmcupal (ANNEEV_XX, IDTPAL_MP, VEHCRT_MP, ETACRT_MP, CENDEP_MP, CENARR_MP, CODEQU_EQ, DATCRPL_MP, DATCUE_MP, DTHARR_MP, DTHDEP_MP) VALUES ('2092', 'FP1', 'FV', 'ENC', 'F1', 'F2', 'FE', '2092-09-01', '2092-09-01', '2092-09-01', '2092-09-01');" +
        "INSERT INTO pmcuact (IDTPAL_MP, IDTACT_MA, CODVEH_VH, CENDEP_MA, CENARR_MA, DATHEU_MA, HORODA_MA) VALUES ('FP1', 'FA1', 'FV', 'F1', 'F2', NOW(), NOW())");

    /// <summary>
    /// Empty SQL leaves only the deletions.
    /// </summary>
    public Task DisposeAsync() => Sql("");

    /// <summary>Removes the test rows, then runs sql.</summary>
    private static Task Sql(string sql) => Db.Scalar("calrerex_apports",
            "DELETE FROM pmcuavc WHERE ANNEEV_XX = '2092'; DELETE FROM pmcuact WHERE IDTPAL_MP = 'FP1'; DELETE FROM pmcupal WHERE IDTPAL_MP = 'FP1';" +
            "DELETE FROM pannees WHERE ANNEEV_XX = '2092'; DELETE FROM pequipe WHERE CODEQU_EQ = 'FE'; DELETE FROM pcentre WHERE CODCEN_CN = 'F1';" +
            "DELETE FROM putimcu WHERE CODUTI_UT = 'H16ADM'; DELETE FROM ppargen WHERE CODPAR_PG = 'MODULE_SUIVIEQU' AND CODUTI_UT = 'F';" + sql);
}
