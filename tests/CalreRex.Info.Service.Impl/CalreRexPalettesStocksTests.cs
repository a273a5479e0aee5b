using System.Net;
using Id.Tests.Infrastructure;
using Xunit;

namespace Id.Tests.CalreRexApi;

/// <summary>
/// Harvest and stock jobs on rows of their own: data right profile Q20Q, pallets Q20P1-3 of year
/// 2095 (team Q20E, weighed), quality criterion Q20D, team follow-up Q20S, product Q20P, stock piece
/// Q20B and stock command Q20C.
/// </summary>
[Collection(CalreRexHostCollection.Name)]
public class CalreRexPalettesStocksTests(CalreRexHost host) : IAsyncLifetime
{
    public Task InitializeAsync() => Sql(
        "SET SESSION sql_mode = ''; INSERT INTO pdrdcue (CODDON_DC, CODPRF_DC, IDTDRD_DC) VALUES ('Q20', 'Q20Q', 'Q20R');" +
        "INSERT INTO putimcu (CODUTI_UT, PROFIL_CU) VALUES ('H16ADM', 'ADM'); INSERT INTO pcritqu (ACTIVE_XX, CODCRQ_CQ, TYPDON_CQ, PRFMCU_CQ, VALMIN_CQ, VALMAX_CQ) VALUES (1, 'Q20D', 'N', '', '', '');" +
        "INSERT INTO pmcupal (ANNEEV_XX, IDTPAL_MP, ETACRT_MP, CODEQU_EQ, CODCEP_CE, CODTIE_TI, NBRCAI_MP, DATCRPL_MP, DATCUE_MP, DTHARR_MP, DTHDEP_MP) VALUES" +
        " ('2095', 'Q20P1', 'PES', 'Q20E', 'CH', 'T1', 10, '2095-09-01', '2095-09-01', '2095-09-01', '2095-09-01'), ('2095', 'Q20P2', 'PES', 'Q20E', 'CH', 'T1', 9, '2095-09-01', '2095-09-01', '2095-09-01', '2095-09-01'), ('2095', 'Q20P3', 'PES', 'Q20E', 'PN', 'T2', 8, '2095-09-01', '2095-09-01', '2095-09-01', '2095-09-01');" +
        "INSERT INTO pmcuact (IDTPAL_MP, IDTACT_MA, DATHEU_MA, HORODA_MA) VALUES ('Q20P1', 'Q20A1', NOW(), NOW()), ('Q20P2', 'Q20A2', NOW(), NOW()), ('Q20P3', 'Q20A3', NOW(), NOW());" +
        "INSERT INTO pmcupes (ACTIVE_XX, IDTACT_MA, IDTPES_PP, NBRCAI_PP, PDSNET_PP) VALUES (1, 'Q20A1', 'Q20W1', 10, 200.25), (1, 'Q20A2', 'Q20W2', 9, 180), (1, 'Q20A3', 'Q20W3', 8, 160);" +
        "INSERT INTO pbprapp (ANNEEV_XX, CNTPES_XX, NUMERO_BP, IDTPAL_MP, TRCNSU_BP, PDSNET_BP, NBRCAI_BP, NBRPAL_BP) VALUES ('2095', 'Q20C', 'B1', 'Q20P1', 0, 512.5, 9, 1);" +
        "INSERT INTO pbpesee (ANNEEV_XX, CNTPES_XX, NUMERO_BP) VALUES ('2095', 'Q20C', 'B1');" +
        "INSERT INTO pseqent (ACTIVE_XX, ANNEEV_XX, IDENTI_SE) VALUES (1, '2095', 'Q20S');" +
        "INSERT INTO pseqdet (CODEQU_EQ, CODUTI_UT, DATSUI_SE, HEUDEB_SE, IDENTI_SE, IDTDET_SE, INSTAN_XX, NBPERS_SE, TYPACT_SE) VALUES ('Q20E', 'H16ADM', '2095-09-01', '08:00', 'Q20S', 'Q20S1', NOW(), 3, 'CRE');" +
        "INSERT INTO pfampro (ACTIVE_XX, CODFAM_FD) VALUES (1, 'Q20F'); INSERT INTO prendte (CODRDT_RD) VALUES ('Q20R');" +
        "INSERT INTO pmodstk (CODMOD_MS) VALUES ('Q20M'); INSERT INTO ptypcsk (CODTYP_CS) VALUES ('Q20T'); INSERT INTO pcodmvt (CODCMV_CM, TYPEES_CM) VALUES ('Q20V', 'E');" +
        "INSERT INTO pmvtent (IDTMVT_ME, EXTIDT_ME, CODMOD_MS, CODTYP_CS, DATMVT_ME) VALUES ('Q20B', '', 'Q20M', 'Q20T', '2095-09-01'); INSERT INTO pmvtdet (IDTMVT_ME, CODCMV_CM) VALUES ('Q20B', 'Q20V');" +
        "INSERT INTO pcstent (DATCSE_SE, DATMVT_SE, IDTCSE_SE, CODSOC_SO, CODMOD_MS, ETATCD_SE, ETATFA_SE, CODTIE_TI, CODTYP_CS, DEPDRT_SE, DEPPHY_SE, IDTMCM_SE, IDTMDR_SE, IDTMVT_ME, LIBCSE_SE, NUMERO_SE, QCREAT_XX, QMODIF_XX, QVALID_XX, REFEXT_SE, TIEANX_SE)" +
        " VALUES ('2095-09-01', '2095-09-01', 'Q20C', 'Q20S', 'Q20M', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '');" +
        "INSERT INTO pcstart (IDTCSE_SE, IDTCSA_SA, CODART_AR) VALUES ('Q20C', 'Q20A', ''); INSERT INTO pcstdrt (IDTCSA_SA, IDTCSD_SD, CODART_AR) VALUES ('Q20A', 'Q20D', '')");

    public Task DisposeAsync() => Sql("");

    [Fact]
    public async Task DataRightsOfAProfileAreDeleted()
    {
        var response = await host.Send("DELETE", "DroitDonneeCueilletteServices/Q20Q", null);

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Equal(0L, await Count("pdrdcue WHERE CODPRF_DC = 'Q20Q'"));
    }

    [Fact]
    public async Task PaletteCriteriaReadBackTheActiveSet()
    {
        await host.Send("POST", "PaletteCueilletteServices/2095/Q20P1/criteres/", "{\"criteres\":[{\"critere\":\"Q20D\",\"valeur\":\"9\"}]}");
        await host.Send("POST", "PaletteCueilletteServices/2095/Q20P1/criteres/", "{\"criteres\":[{\"critere\":\"Q20D\",\"valeur\":\"10.5\"}]}");

        var body = await (await host.Get("PaletteCueilletteServices/2095/Q20P1/criteres/")).Content.ReadAsStringAsync();

        Assert.Matches("^\\[\\{[^{}]*\"critere\":\"Q20D\",\"valeur\":\"10.5\"\\}\\]$", body);
    }

    [Fact]
    public async Task PaletteReadsWithItsWeighing()
    {
        var response = await host.Get("PaletteCueilletteServices/2095/Q20P1/?pesee=true");

        var body = await response.Content.ReadAsStringAsync();
        Assert.True(response.StatusCode == HttpStatusCode.OK, body);
        Assert.Contains("\"utilisation\":{\"poidsBrut\":0,\"poidsNet\":512.5,\"nombreCaisses\":9,\"nombrePalettes\":1}", body);
    }

    [Fact]
    public async Task PaletteSplitWithoutACurrentWeighingIsRefused()
    {
        await Sql("SET SESSION sql_mode = ''; INSERT INTO pmcupal (ANNEEV_XX, IDTPAL_MP, ETACRT_MP, CENARR_MP, DATCRPL_MP, DATCUE_MP, DTHARR_MP, DTHDEP_MP) VALUES ('2095', 'Q20P4', 'PES', 'Q20O', '2095-09-01', '2095-09-01', '2095-09-01', '2095-09-01');" +
            "INSERT INTO pbprapp (ANNEEV_XX, CNTPES_XX, NUMERO_BP, IDTPAL_MP, TRCNSU_BP, PDSNET_BP, NBRCAI_BP, NBRPAL_BP) VALUES ('2095', 'Q20C', 'B1', 'Q20P4', 0, 300, 6, 1)", false);

        var response = await host.Send("POST", "PaletteCueilletteServices/2095/transfert/", "{\"centreOrigine\":\"Q20O\",\"centreDestination\":\"Q20X\",\"transferts\":[{\"identifiantPalette\":\"Q20P4\",\"kilos\":100,\"caisses\":2}]}");

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("pas d\\u0027information de pes", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task PaletteReportGivesEachRequestedBreakItsTotals()
    {
        var response = await host.Get("ReportPaletteCueilletteServices/2095/?rupture=cepage&rupture=livreur");

        Assert.Equal("[{\"poids\":380.25,\"caisses\":19,\"palettes\":2,\"ruptures\":[\"CH\",\"T1\"]},{\"poids\":160,\"caisses\":8,\"palettes\":1,\"ruptures\":[\"PN\",\"T2\"]}]",
            await response.Content.ReadAsStringAsync());
    }

    /// <summary>The module flag is read once per process, so a host of its own starts after the row.</summary>
    [Fact]
    public async Task TeamCompositionIsEnded()
    {
        await Sql("INSERT INTO ppargen (ANNEEV_XX, CODPAR_PG, CODUTI_UT, VALEUR_PG) VALUES ('', 'MODULE_SUIVIEQU', 'F', '1')", false);
        using var client = new HttpClient();
        var (process, token) = await CalreRexHost.Start(client, AppContext.BaseDirectory, CalreRexHost.Admin, CalreRexHost.Signature);
        try
        {
            var request = new HttpRequestMessage(HttpMethod.Delete, "SuiviEquipeServices/2095/Q20S");
            request.Headers.Add("UserId", token);
            var response = await client.SendAsync(request);

            Assert.True(response.StatusCode == HttpStatusCode.OK, await response.Content.ReadAsStringAsync());
            Assert.Equal(0L, await Count("pseqent WHERE IDENTI_SE = 'Q20S' AND ACTIVE_XX = 1"));
        }
        finally
        {
            process.Kill(true);
        }
    }

    [Fact]
    public async Task ProductUpdateChecksItsYearlySettingsAsCreateDoes()
    {
        const string product = "\"code\":\"Q20P\",\"libelle\":\"Q20\",\"libelleReduit\":\"Q20\",\"famille\":\"Q20F\",\"typeProduit\":\"CHA\",\"codeRendement\":\"Q20R\",\"actif\":true";
        (await host.Send("POST", "ProduitServices/", "{" + product + "}")).EnsureSuccessStatusCode();

        var response = await host.Send("PUT", "ProduitServices/Q20P/",
            "{" + product + ",\"donneesAnnuelles\":{\"2095\":{\"annee\":\"2095\",\"extractionReelle\":{\"kilos\":0,\"litres\":0},\"coeffVolumeBrutNet\":1}}}");

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("extraction r", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task StockPieceIsDeleted()
    {
        var response = await host.Send("DELETE", "StockPieceServices/bon/Q20B", null);

        Assert.True(response.StatusCode == HttpStatusCode.OK, await response.Content.ReadAsStringAsync());
        Assert.Equal(0L, await Count("pmvtent WHERE IDTMVT_ME = 'Q20B'") + await Count("pmvtdet WHERE IDTMVT_ME = 'Q20B'"));
    }

    [Fact]
    public async Task StockCommandIsDeletedWithItsDutyLines()
    {
        var response = await host.Send("DELETE", "CommandeStockServices/Q20C", null);

        Assert.True(response.StatusCode == HttpStatusCode.OK, await response.Content.ReadAsStringAsync());
        Assert.Equal(0L, await Count("pcstent WHERE IDTCSE_SE = 'Q20C'") + await Count("pcstdrt WHERE IDTCSA_SA = 'Q20A'"));
    }

    private static async Task<long> Count(string from) => (long)(await Db.Scalar("calrerex_apports", "SELECT COUNT(*) FROM " + from))!;

    /// <summary>Removes the test rows (unless told not to), then runs sql.</summary>
    private static Task Sql(string sql, bool clean = true) => Db.Scalar("calrerex_apports", (clean ?
            "DELETE FROM pdrdcue WHERE CODPRF_DC = 'Q20Q'; DELETE FROM putimcu WHERE CODUTI_UT = 'H16ADM'; DELETE FROM pcritqu WHERE CODCRQ_CQ = 'Q20D';" +
            "DELETE FROM pmcucrq WHERE IDTPAL_MP = 'Q20P1'; DELETE FROM pmcuecq WHERE IDTPAL_MP = 'Q20P1'; DELETE FROM pmcupal WHERE ANNEEV_XX = '2095';" +
            "DELETE FROM pmcupes WHERE IDTPES_PP LIKE 'Q20W_'; DELETE FROM pmcuact WHERE IDTPAL_MP LIKE 'Q20P_'; DELETE FROM pbprapp WHERE CNTPES_XX = 'Q20C'; DELETE FROM pbpesee WHERE CNTPES_XX = 'Q20C';" +
            "DELETE FROM pseqent WHERE IDENTI_SE = 'Q20S'; DELETE FROM pseqdet WHERE IDENTI_SE = 'Q20S'; DELETE FROM ppargen WHERE CODPAR_PG = 'MODULE_SUIVIEQU' AND CODUTI_UT = 'F';" +
            "DELETE FROM pfampro WHERE CODFAM_FD = 'Q20F'; DELETE FROM prendte WHERE CODRDT_RD = 'Q20R'; DELETE FROM pprorec WHERE CODDEN_DM = 'Q20P'; DELETE FROM pprovaa WHERE CODDEN_DM = 'Q20P';" +
            "DELETE FROM pmodstk WHERE CODMOD_MS = 'Q20M'; DELETE FROM ptypcsk WHERE CODTYP_CS = 'Q20T'; DELETE FROM pcodmvt WHERE CODCMV_CM = 'Q20V';" +
            "DELETE FROM pmvtent WHERE IDTMVT_ME = 'Q20B'; DELETE FROM pmvtdet WHERE IDTMVT_ME = 'Q20B';" +
            "DELETE FROM phiscsa WHERE IDTCSE_HE IN (SELECT IDTCSE_HE FROM phiscse WHERE CODSOC_SO = 'Q20S'); DELETE FROM phiscse WHERE CODSOC_SO = 'Q20S'; DELETE FROM phiscsd WHERE CODMOD_MS = 'Q20M';" +
            "DELETE FROM pcstent WHERE IDTCSE_SE = 'Q20C'; DELETE FROM pcstart WHERE IDTCSE_SE = 'Q20C'; DELETE FROM pcstdrt WHERE IDTCSA_SA = 'Q20A';" : "") + sql);
}
