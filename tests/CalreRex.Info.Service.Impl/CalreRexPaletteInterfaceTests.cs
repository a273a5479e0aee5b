using System.Diagnostics;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Id.Tests.Infrastructure;
using Xunit;

namespace Id.Tests.CalreRexApi;

/// <summary>
/// A created pallet goes to Viniteca as a transport ticket through the host's pallet interface
/// queue. Seeds year 2097, variety PV, team PE, the "Quai" profile of the signed-in user, the
/// interface switch and a Viniteca profile PVTK pointing at the OutsideServices stand-in of the harvest tests.
/// </summary>
[Collection(CalreRexHostCollection.Name)]
public class CalreRexPaletteInterfaceTests
{
    /// <summary>The switch is read once per process, so a host of its own starts after the rows.</summary>
    [Fact]
    public async Task CreatedPaletteReachesVinitecaAsTransportTicket()
    {
        using var outside = new HttpClient { BaseAddress = new Uri(CalreRexHarvestTests.VinitecaUrl + "/") };
        using var client = new HttpClient();
        Process? host = null;
        try
        {
            var token = (await outside.GetFromJsonAsync<JsonObject>("LoginViniteca/p"))!["jwtToken"]!.ToString();
            outside.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
            await outside.PostAsJsonAsync("HarvestTeam", new { id = "7", caption = "PE", entityCode = "PENT" });
            await Sql("SET SESSION sql_mode = ''; INSERT INTO pannees (ANNEEV_XX) VALUES ('2097'); INSERT INTO pcepage (CODCEP_CE, ACTIVE_XX) VALUES ('PV', 1);" +
                "INSERT INTO pequipe (CODEQU_EQ, ACTIVE_XX) VALUES ('PE', 1); INSERT INTO putimcu (CODUTI_UT, PROFIL_CU) VALUES (@a, 'QUA');" +
                "INSERT INTO ppargen (ANNEEV_XX, CODPAR_PG, VALEUR_PG) VALUES ('', 'MVU_APIVTK_TIKTRP', '1'), ('', 'MCU_APIVTK_PROFIL', 'PVTK');" +
                "INSERT INTO papient (CODAPI_AP, URLAPI_AP, USERNM_AP) VALUES ('PVTK', @u, 'p')", CalreRexHarvestTests.VinitecaUrl);
            (host, var userToken) = await CalreRexHost.Start(client, AppContext.BaseDirectory, CalreRexHost.Admin, CalreRexHost.Signature);
            client.DefaultRequestHeaders.Add("UserId", userToken);

            var response = await client.PostAsJsonAsync("PaletteCueilletteServices/full/", JsonNode.Parse(
                "{\"palette\":{\"annee\":\"2097\",\"codeExterne\":\"PP1\",\"cepage\":\"PV\",\"equipe\":\"PE\",\"idtSurfaceViniteca\":\"0b0f4a36-1d3e-4d0a-9a55-5e8d3a6a0001\",\"nombreCaisses\":10}}"));
            Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());

            var tickets = "";
            for (var i = 0; i < 40 && !tickets.Contains("PP1"); i++)
            {
                await Task.Delay(500);
                tickets = await outside.GetStringAsync("TransportTicket");
            }
            Assert.Contains("\"teamId\":\"7\",\"pallet\":\"PP1\"", tickets);
        }
        finally
        {
            host?.Kill(true);
            await Sql("", "");
        }
    }

    /// <summary>Removes the test rows and the year's pallets, then runs sql with the Viniteca url as @u.</summary>
    private static Task Sql(string sql, string url) => Db.Scalar("calrerex_apports",
            "DELETE FROM pmcutrf WHERE IDTPAL_MP IN (SELECT IDTPAL_MP FROM pmcupal WHERE ANNEEV_XX = '2097');" +
            "DELETE FROM pmcuact WHERE IDTPAL_MP IN (SELECT IDTPAL_MP FROM pmcupal WHERE ANNEEV_XX = '2097'); DELETE FROM pmcupal WHERE ANNEEV_XX = '2097';" +
            "DELETE FROM pannees WHERE ANNEEV_XX = '2097'; DELETE FROM pcepage WHERE CODCEP_CE = 'PV'; DELETE FROM pequipe WHERE CODEQU_EQ = 'PE';" +
            "DELETE FROM putimcu WHERE CODUTI_UT = @a; DELETE FROM ppargen WHERE CODPAR_PG = 'MVU_APIVTK_TIKTRP' OR VALEUR_PG = 'PVTK';" +
            "DELETE FROM papient WHERE CODAPI_AP = 'PVTK';" + sql, ("@a", CalreRexHost.Admin), ("@u", url));
}
