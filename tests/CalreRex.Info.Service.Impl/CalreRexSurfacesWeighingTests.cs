using Id.Tests.Infrastructure;
using Xunit;

namespace Id.Tests.CalreRexApi;

/// <summary>
/// Surfaces, harvest duties, splittings, daily weighing, grape batches and palette-batch association,
/// on company QS1, harvesters QL1 (surfaces), QD1 (duties) and QE1 (execution, contract QK1/01,
/// default article QAR), splittings Q2/Q3, centre QC1 of 2026 and palette QP1.
/// </summary>
[Collection(CalreRexHostCollection.Name)]
public class CalreRexSurfacesWeighingTests(CalreRexHost host) : IAsyncLifetime
{
    private const string Surface = "{\"annee\":\"2025\",\"livreur\":\"QL1\",\"societe\":\"QS1\",\"libelle\":\"q\",\"surfaceTotale\":1,\"surfaceCorrigee\":1,\"surfaceExploitee\":1," +
        "\"exploitation\":{\"modeExploitation\":\"@m\"},\"plantation\":{\"datePlantation\":\"2010-04-01\",\"type\":\"P\",\"nombreFeuilles\":15}," +
        "\"commune\":\"QT1\",\"cepage\":\"QPN\",\"produitReference\":\"QP1\",\"produitRecolte\":\"QP1\",\"regleEngagement\":\"QR1\"}";

    private const string Surfaces = "INSERT INTO psurfac (ANNEEV_XX, CODTIE_TI, TIEEXB_SU, CODSOC_SO, CODCOM_CO, IDENTP_SU, PSUR01_SU, CODSYS_XX, QTEEXB_SU, PSUEXB_SU, SURFTT_SU, SURFEX_SU, SURFCO_SU) VALUES ";

    public Task InitializeAsync() => Execute(
        "SET SESSION sql_mode = ''; INSERT INTO psociet (CODSOC_SO, ACTIVE_XX) VALUES ('QS1', 1); INSERT INTO ptiersp (CODTIE_TI, TIELIV_TI, ACTIVE_XX, ASJAND_TI, COUASD_TI, DATENT_TI, DATNAI_TI, DATSOR_TI, DSTASD_TI, PREASD_TI, TRCSYN_TI) VALUES ('QL1', 1, 1, '2000-01-01', '2000-01-01', '2000-01-01', '2000-01-01', '2000-01-01', '2000-01-01', '2000-01-01', '2000-01-01');" +
        "INSERT INTO pmexplo (CODMEX_MX, CODFVA_FV, TYPLIG_MX, TYPPTG_MX, DRCARR_MX, DRCODE_MX, PTGCOD_MX, ACTIVE_XX) VALUES ('QEX', 'QFV', 'M', '', '', '', '', 1); INSERT INTO pfairev (CODFVA_FV, TYPPTG_FV, EXPMET_FV, ACTIVE_XX) VALUES ('QFV', 1, 1, 1);" +
        "INSERT INTO pcommun (CODCOM_CO, ACTIVE_XX) VALUES ('QT1', 1); INSERT INTO pcepage (CODCEP_CE, COURAI_CE, ACTIVE_XX) VALUES ('QPN', 'NOI', 1);" +
        "INSERT INTO pprorec (CODDEN_DM, CODFAM_FD, ACTIVE_XX) VALUES ('QP1', '', 1); INSERT INTO prglene (CODRGL_RL, ACTIVE_XX) VALUES ('QR1', 1);" +
        Surfaces + "('2025', 'QD1', 'QD1', 'QS1', '', 'QA1', '', 'QP1', 1, 10, 1, 1, 1), ('2025', 'QD1', 'QD1', 'QS1', '', 'QA2', '', 'QP1', 2, 10, 2, 2, 2), ('2025', 'QD1', 'QD1', 'QS1', '', 'QA3', '', 'QP1', 3, 10, 3, 3, 3)," +
        "('2024', 'QD1', 'QD1', 'QS1', '', 'QB1', '', 'QP1', 5, 10, 5, 5, 5);" +
        "INSERT INTO pfratyp (CODTFR_TF, ACTIVE_XX) VALUES ('QCU', 1), ('QTA', 1); INSERT INTO pfracti (CODFRA_FR, LIBFRA_FR, LIBRED_FR, TOTFRA_FR, ACTIVE_XX) VALUES ('Q2', 'q', 'q', 100, 1);" +
        "INSERT INTO pfraval (CODFRA_FR, CODTFR_TF, VALFRA_FR) VALUES ('Q2', 'QCU', 60), ('Q2', 'QTA', 40);" +
        "INSERT INTO pbpesee (ANNEEV_XX, CNTPES_XX, NUMERO_BP, DATPES_BP, HEUPES_BP, LIVREU_XX) VALUES ('2026', 'QC1', 'Q1', '20260915', '0800', 'QL1'), ('2026', 'QC1', 'Q2', '20260916', '0900', 'QL2');" +
        "INSERT INTO pbprapp (ANNEEV_XX, CNTPES_XX, NUMERO_BP, IDTAPP_BP, TRCNSU_BP, IDTPAL_MP, CODCEP_CE) VALUES ('2026', 'QC1', 'Q1', 'QA1', 0, '', 'QPN'), ('2026', 'QC1', 'Q2', 'QA2', 0, '', 'QPN');" +
        "INSERT INTO pbpvent (ANNEEV_XX, CNTPES_XX, NUMERO_BP, IDTAPP_BP, TRCNSU_BP, CODTIE_TI, PDSNET_BP, NBRCAI_BP, LOTPES_BP, TYPLIV_BP, TYPVTL_BP, DESTIN_XX, IDENTP_SU, NOMARC_MA) VALUES " +
        "('2026', 'QC1', 'Q1', 'QA1', 0, 'QL1', 1500, 10, 'QL0002', 'C', 'M', '', '', ''), ('2026', 'QC1', 'Q2', 'QA2', 0, 'QL2', 1200, 8, 'QL0002', 'C', 'M', '', '', '');" +
        "INSERT INTO pbplots (ANNEEV_XX, CODCEN_CN, NUMLOT_LO, CAPACI_LO, TYPLOT_LO, TYPLIV_LO, CODCOM_CO, CODCEP_CE, NOMARC_MA, MAJDST_LO, CODRGC_RC) VALUES ('2026', 'QC1', 'QL0002', 5000, 'L', 'R', '', 'QPN', '', '', ''), " +
        "('2026', 'QC1', 'QL1', 1000, 'L', 'R', '', 'QPN', '', '', ''), ('2026', 'QC1', 'QL2', 1000, 'L', 'R', '', 'QPN', '', '', '');" +
        "INSERT INTO pmcupal (ANNEEV_XX, IDTPAL_MP, ETACRT_MP, CENDEP_MP, CENARR_MP, DATCRPL_MP, DATCUE_MP, DTHARR_MP, DTHDEP_MP) VALUES ('2026', 'QP1', 'ENC', 'QC1', 'QC1', '2026-09-15', '2026-09-15', '2026-09-15', '2026-09-15');" +
        "INSERT INTO pmcuact (IDTPAL_MP, IDTACT_MA, CENDEP_MA, CENARR_MA, DATHEU_MA, HORODA_MA) VALUES ('QP1', 'QA1', 'QC1', 'QC1', NOW(), NOW());" +
        "INSERT INTO pmcupes (IDTACT_MA, IDTPES_PP, ACTIVE_XX, PDSNET_PP) VALUES ('QA1', 'QW1', 1, 500)");

    public Task DisposeAsync() => Execute("");

    [Theory]
    [InlineData("QEX", "\"nombreFeuilles\":15")]
    [InlineData("", "Le mode d\\u0027exploitation est obligatoire")]
    public async Task SurfaceCountsLeavesFromPlantingAndLeavesModeToValidator(string mode, string expected)
    {
        var response = await host.Send("POST", "SurfacesServices", Surface.Replace("@m", mode));

        Assert.Contains(expected, await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task SurfacePlantedAfterTheReferenceDateHasNoLeavesToMatch()
    {
        var response = await host.Send("POST", "SurfacesServices", Surface.Replace("@m", "QEX").Replace("2010-04-01", "2025-09-15"));

        Assert.Contains("Le nombre de feuilles est incoh", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task HarvesterDutiesCountTheYearSurfacesWithSituationAndAreas()
    {
        var body = await (await host.Get("DroitsVendangeServices/global/livreur/2025/QD1/")).Content.ReadAsStringAsync();

        Assert.Equal(3, body.Split("\"livreur\"").Length - 1);
        Assert.Contains("\"situation\":{\"droit\":90,", body);
        Assert.Contains("\"surfaceTotale\":3,\"surfaceExploitee\":3,\"surfaceCorrigee\":3", body);
    }

    [Fact]
    public async Task SplittingIsCreatedAndUpdatedWithItsValues()
    {
        var created = await host.Send("POST", "FractionServices", "{\"code\":\"Q3\",\"libelle\":\"q\",\"libelleReduit\":\"q\",\"valeursFractionnement\":[{\"codeTypeFraction\":\"QCU\",\"valeur\":30},{\"codeTypeFraction\":\"QTA\",\"valeur\":70}]}");
        Assert.True(created.IsSuccessStatusCode, await created.Content.ReadAsStringAsync());
        var updated = await host.Send("PUT", "FractionServices/Q2/", "{\"code\":\"Q2\",\"libelle\":\"q\",\"libelleReduit\":\"q\",\"valeursFractionnement\":[{\"codeTypeFraction\":\"QCU\",\"valeur\":50},{\"codeTypeFraction\":\"QTA\",\"valeur\":25.5}]}");
        Assert.True(updated.IsSuccessStatusCode, await updated.Content.ReadAsStringAsync());

        Assert.Equal("Q2 QCU 50,Q2 QTA 25.5,Q3 QCU 30,Q3 QTA 70", await Scalar(
            "SELECT GROUP_CONCAT(CONCAT_WS(' ', CODFRA_FR, CODTFR_TF, VALFRA_FR) ORDER BY CODFRA_FR, CODTFR_TF) FROM pfraval WHERE CODFRA_FR IN ('Q2', 'Q3')"));
    }

    [Fact]
    public async Task DailyWeighingGivesEachDaysNetWeight()
    {
        var body = await (await host.Get("LignePeseeServices/daily/2026/QC1/?ruptures=Livreur")).Content.ReadAsStringAsync();

        Assert.Contains("\"jour\":\"2026-09-15T00:00:00.0000000\",\"poids\":1500,\"criteres\":[\"QL1\"]", body);
        Assert.Contains("\"jour\":\"2026-09-16T00:00:00.0000000\",\"poids\":1200,\"criteres\":[\"QL2\"]", body);
    }

    [Fact]
    public async Task DailyWeighingBreaksOnTheBatchGrapeVariety()
    {
        var body = await (await host.Get("LignePeseeServices/daily/2026/QC1/?ruptures=CepageLot")).Content.ReadAsStringAsync();

        Assert.Contains("\"poids\":1500,\"criteres\":[\"QPN\"]", body);
    }

    [Fact]
    public async Task GrapeBatchGetsItsDeliveredKilos()
    {
        var response = await host.Send("POST", "LotRaisinServices/majInfosLots", "{\"annee\":\"2026\",\"centre\":\"QC1\"}");

        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        Assert.Equal("2700 18", await Scalar("SELECT CONCAT_WS(' ', QTELIV_LO, QTECAI_LO) FROM pbplots WHERE CODCEN_CN = 'QC1'"));
    }

    [Fact]
    public async Task GrapeBatchCreatedWithoutRecipientsIsRefused()
    {
        // With the recipients' mixing control on, which reads the batch's recipients too.
        await Scalar("SET SESSION sql_mode = ''; INSERT INTO pcentre (CODCEN_CN, ACTIVE_XX) VALUES ('QC1', 1);" +
            "INSERT INTO ppargen (CODPAR_PG, VALEUR_PG) VALUES ('PESE_LOT_MIXTE', 'BL'), ('PESE_DESTIN_GEST', '1')");

        var response = await host.Send("POST", "LotRaisinServices", "{\"annee\":\"2026\",\"centre\":\"QC1\",\"typeLot\":\"L\",\"typeLivraison\":\"R\",\"capacite\":1000," +
            "\"bascule\":\"QB1\",\"produit\":\"QP1\",\"cepage\":\"QPN\",\"commune\":\"QT1\"}");

        Assert.Contains("Les destinataires sont obligatoires", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task PaletteIsSpreadOverTwoBatches()
    {
        var response = await host.Send("POST", "AssociationPaletteLotsServices/association/2026/QC1", "{\"identifiantPalette\":\"QP1\",\"lots\":{\"QL1\":300,\"QL2\":200}}");

        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        Assert.Equal("QL1 300,QL2 200", await Scalar("SELECT GROUP_CONCAT(CONCAT_WS(' ', NUMLOT_LO, QTEPAL_PL) ORDER BY NUMLOT_LO) FROM ppallot WHERE IDTPAL_MP = 'QP1'"));
    }

    [Fact]
    public async Task HarvesterExecutionCountsEachSurfaceOfADetailOnce()
    {
        await Scalar("SET SESSION sql_mode = ''; INSERT INTO particl (CODART_AR, ACTIVE_XX) VALUES ('QAR', 1); INSERT INTO pappoar (CODART_AR) VALUES ('QAR');" +
            "INSERT INTO pcttent (ACTIVE_XX, ANNEEV_XX, CODSOC_SO, CODTIE_TI, NUMCTT_TT, INDCTT_TT, DATSIG_TT) VALUES (1, '2025', 'QS1', 'QE1', 'QK1', '01', '2025-01-01');" +
            "INSERT INTO pdrcont (ANNEEV_XX, SOCIET_TT, LIVREU_XX, NUMCTT_TT, INDCTT_TT, CODRGL_RL, SURFCO_SU, KILDRO_DR, KILLIV_DR) VALUES ('2025', 'QS1', 'QE1', 'QK1', '01', 'QR1', 3, 300, 0);" +
            "INSERT INTO psurfac (ANNEEV_XX, CODTIE_TI, IDENTP_SU, CODSOC_SO, CODCEP_CE, CODCOM_CO, CODRGL_RL, SURFEX_SU) VALUES ('2025', 'QE1', 'QE1', 'QS1', 'QPN', 'QT1', 'QR1', 1), ('2025', 'QE1', 'QE2', 'QS1', 'QPN', 'QT1', 'QR1', 2)");

        var body = await (await host.Get("RealiseServices/realise/livreur/QE1/2025/")).Content.ReadAsStringAsync();

        Assert.Contains("\"TotalSurface\":3,\"TotalKilos\":300,\"SurfaceCorrigee\":3,", body);
    }

    private static Task<object?> Scalar(string sql) => Db.Scalar("calrerex_apports", sql);

    /// <summary>Removes the test rows, then runs sql.</summary>
    private static Task Execute(string sql) => Scalar(
        "DELETE FROM psociet WHERE CODSOC_SO = 'QS1'; DELETE FROM ptiersp WHERE CODTIE_TI = 'QL1'; DELETE FROM pmexplo WHERE CODMEX_MX = 'QEX'; DELETE FROM pfairev WHERE CODFVA_FV = 'QFV';" +
        "DELETE FROM pcommun WHERE CODCOM_CO = 'QT1'; DELETE FROM pcepage WHERE CODCEP_CE = 'QPN'; DELETE FROM pprorec WHERE CODDEN_DM = 'QP1'; DELETE FROM prglene WHERE CODRGL_RL = 'QR1';" +
        "DELETE FROM psurfac WHERE CODTIE_TI IN ('QL1', 'QD1', 'QE1'); DELETE FROM psurfcu WHERE CODTIE_TI = 'QL1'; DELETE FROM pfratyp WHERE CODTFR_TF IN ('QCU', 'QTA');" +
        "DELETE FROM pfracti WHERE CODFRA_FR IN ('Q2', 'Q3'); DELETE FROM pfraval WHERE CODFRA_FR IN ('Q2', 'Q3'); DELETE FROM pbpesee WHERE CNTPES_XX = 'QC1';" +
        "DELETE FROM pbprapp WHERE CNTPES_XX = 'QC1'; DELETE FROM pbpvent WHERE CNTPES_XX = 'QC1'; DELETE FROM pbplots WHERE CODCEN_CN = 'QC1'; DELETE FROM pcentre WHERE CODCEN_CN = 'QC1';" +
        "DELETE FROM ppargen WHERE CODPAR_PG IN ('PESE_LOT_MIXTE', 'PESE_DESTIN_GEST');" +
        "DELETE FROM ppallot WHERE IDTPAL_MP = 'QP1'; DELETE FROM phislot WHERE IDTPAL_MP = 'QP1'; DELETE FROM pmcupal WHERE IDTPAL_MP = 'QP1'; DELETE FROM pmcuact WHERE IDTPAL_MP = 'QP1'; DELETE FROM pmcupes WHERE IDTACT_MA = 'QA1';" +
        "DELETE FROM particl WHERE CODART_AR = 'QAR'; DELETE FROM pappoar WHERE CODART_AR = 'QAR'; DELETE FROM pcttent WHERE CODSOC_SO = 'QS1'; DELETE FROM pdrcont WHERE SOCIET_TT = 'QS1';" + sql);
}
