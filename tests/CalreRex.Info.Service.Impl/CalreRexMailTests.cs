/*
 * Mail and expedition tests on year 2095. For each test, InitializeAsync starts an SMTP process on
 * a free port that writes received mails into a temp folder, then seeds a mail profile whose
 * detail names that port. Execute shares one delete list between setup and teardown. DisposeAsync
 * stops the process, removes the rows and deletes the folder.
 */
using System.Diagnostics;
using System.Net;
using Id.Tests.Infrastructure;
using Xunit;

namespace Id.Tests.CalreRexApi;

/// <summary>
/// A pallet sent to a press center queues the loading-ticket mail on the host's mail queue, which
/// sends it to the SMTP stand-in; and the expedition routes. Seeds year 2095, variety M1V, press
/// center M1C with model M1BCU, mail profile M1MAIL and the "Quai" profile of the signed-in user;
/// expedition lines are those of 2095.
/// </summary>
[Collection(CalreRexHostCollection.Name)]
public class CalreRexMailTests(CalreRexHost host) : IAsyncLifetime
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own empty mail folder.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory("calrerex-mails").FullName;
    private Process? smtp;

    public async Task InitializeAsync()
    {
        var port = CalreRexHost.FreePort();
        // The process is started with the folder and port before the profile that points at the
        // port is written.
        smtp = Process.Start(new ProcessStartInfo("dotnet", $"SmtpServer.dll {folder} {port}") { WorkingDirectory = AppContext.BaseDirectory });
        // @detail carries key=value lines separated by newlines; the NUSMTP entry holds the port
        // chosen above.
        await Execute("""
            SET SESSION sql_mode = '';
            INSERT INTO calrerex_base.bprofil (PRFTYP_PF, PRFNUM_PF, PRFDET_PF) VALUES ('CEMAIL', 'M1MAIL', @detail);
            INSERT INTO ppargen (ANNEEV_XX, CODPAR_PG, VALEUR_PG) VALUES ('', 'MCU_PROFIL_EMAIL', 'M1MAIL');
            INSERT INTO pannees (ANNEEV_XX) VALUES ('2095');
            INSERT INTO pcepage (CODCEP_CE, ACTIVE_XX) VALUES ('M1V', 1);
            INSERT INTO pcentre (CODCEN_CN, ACTIVE_XX, NOMCEN_CN, EMAIL1_XX, MCUCNF_CN) VALUES ('M1C', 1, 'Press M1', 'press@m1.test', 'M1BCU');
            INSERT INTO putimcu (CODUTI_UT, PROFIL_CU) VALUES (@u, 'QUA');
            INSERT INTO petaent (NATURE_EE, CODETA_EE, MEMENT_EE, MEMPIE_EE) VALUES ('BCU', 'M1BCU', 'Palettes envoyées', '');
            INSERT INTO petadet (CODETA_EE, CODPRM_ED, VALEUR_EE) VALUES ('M1BCU', 'ENVMAI_XX', 'O');
            """, $"CEMAIL_SESSIO=SMTP\nCEMAIL_EXPEDT=calrerex@m1.test\nCEMAIL_SVSMTP=127.0.0.1\nCEMAIL_NUSMTP={port}\nCEMAIL_CNXSEC=NONE");
    }

    public async Task DisposeAsync()
    {
        // Stops the SMTP process, runs the deletions with an empty detail, then removes the folder
        // with its mails.
        smtp?.Kill(true);
        await Execute("", "");
        Directory.Delete(folder, true);
    }

    /// <summary>Removes the seeded rows and the year's pallets, then runs sql.</summary>
    private static Task Execute(string sql, string detail) => Db.Scalar("calrerex_apports", """
            DELETE FROM pmcuact WHERE IDTPAL_MP IN (SELECT IDTPAL_MP FROM pmcupal WHERE ANNEEV_XX = '2095');
            DELETE FROM pmcuecq WHERE IDTPAL_MP IN (SELECT IDTPAL_MP FROM pmcupal WHERE ANNEEV_XX = '2095');
            DELETE FROM pmcupal WHERE ANNEEV_XX = '2095';
            DELETE FROM pexplig WHERE ANNEEV_XX = '2095';
            DELETE FROM pannees WHERE ANNEEV_XX = '2095';
            DELETE FROM pcepage WHERE CODCEP_CE = 'M1V';
            DELETE FROM pcentre WHERE CODCEN_CN = 'M1C';
            DELETE FROM putimcu WHERE CODUTI_UT = @u;
            DELETE FROM petaent WHERE CODETA_EE = 'M1BCU';
            DELETE FROM petadet WHERE CODETA_EE = 'M1BCU';
            DELETE FROM ppargen WHERE CODPAR_PG = 'MCU_PROFIL_EMAIL' AND VALEUR_PG = 'M1MAIL';
            DELETE FROM calrerex_base.bprofil WHERE PRFTYP_PF = 'CEMAIL' AND PRFNUM_PF = 'M1MAIL';
            """ + sql, ("@u", CalreRexHost.Admin), ("@detail", detail));

    [Fact]
    public async Task SentPaletteMailReachesThePressCenter()
    {
        // Creates a pallet with one ENC action whose arrival centre is M1C; M1C uses model M1BCU,
        // which is seeded with ENVMAI_XX set to O.
        var response = await host.Send("POST", "PaletteCueilletteServices/full/",
            "{\"palette\":{\"annee\":\"2095\",\"codeExterne\":\"M1P1\",\"cepage\":\"M1V\",\"nombreCaisses\":10}," +
            "\"actions\":[{\"type\":\"ENC\",\"dateHeureAction\":\"2095-09-15T09:00:00\",\"centreArrivee\":\"M1C\"}]}");
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());

        // The mail goes out through a queue, so the first .eml is polled for up to 40 × 500 ms =
        // 20 seconds.
        string? mail = null;
        for (var i = 0; i < 40 && mail == null; i++)
        {
            await Task.Delay(500);
            mail = Directory.GetFiles(folder, "*.eml").FirstOrDefault();
        }
        // The "no mail" text keeps the assertion readable when nothing arrived.
        Assert.Contains("X-Envelope-To: <press@m1.test>", mail == null ? "no mail" : await File.ReadAllTextAsync(mail));
    }

    [Fact]
    public async Task ExpeditionsOfACenterAreRemoved()
    {
        // The filter is sent as a body on a DELETE request.
        var response = await host.Send("DELETE", "ExpeditionServices/expeditions/",
            "{\"filtres\":[{\"annee\":\"2095\",\"centre\":\"M1C\",\"criteres\":[{\"marc\":\"1\"}]}]}");

        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task RemovalByAnUnknownWineryKeepsTheCentersLines()
    {
        // Seeds line X1 of 2095 for M1C; the request below names the unknown cuverie identifier
        // M1NONE.
        await Db.Scalar("calrerex_apports", "INSERT INTO pexplig (ANNEEV_XX, CODCEN_CN, NOMARC_MA, IDTDAA_EX, NUMENL_EX, TYPENL_EX, KILENL_EX, VOLENL_EX) VALUES ('2095', 'M1C', 'M0001', 'X1', 'N1', 'E', 0, 10)");

        var response = await host.Send("DELETE", "ExpeditionServices/expeditions/",
            "{\"filtres\":[{\"annee\":\"2095\",\"centre\":\"M1C\",\"criteres\":[{\"marc\":\"1\",\"identifiantCuverie\":\"M1NONE\"}]}]}");

        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        // The seeded line must still be there after the delete.
        Assert.Equal("X1", await Db.Scalar("calrerex_apports", "SELECT IDTDAA_EX FROM pexplig WHERE ANNEEV_XX = '2095'"));
    }

    [Fact]
    public async Task SubmitIsRefusedForACenterWithoutImportFormat()
    {
        // M1C is seeded without an import format, so the submit is expected to fail, with an error
        // that names the centre.
        var response = await host.Send("POST", "ExpeditionServices/expeditions/",
            "{\"description\":[{\"filtre\":{\"annee\":\"2095\",\"centre\":\"M1C\",\"criteres\":[{\"marc\":\"1\"}]}}]}");

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("pour le centre M1C", await response.Content.ReadAsStringAsync());
    }
}
