/*
 * Calls the hosted API over HTTP after seeding the apports database with raw SQL. Each test writes
 * codes starting with M for the year 2091. The Sql helper first deletes every such row and then
 * runs the seed. Because InitializeAsync and DisposeAsync both call it with an empty seed, every
 * test starts and ends without these rows. Assertions check fragments of the JSON responses. One
 * test also writes to an outside parcel service directly and removes those records in a finally
 * block.
 */
using System.Net.Http.Json;
using Id.Tests.Infrastructure;
using Xunit;

namespace Id.Tests.CalreRexApi;

/// <summary>
/// Jobs that need what the apports model and schema hold: the quality note grid, the stock place,
/// the broker and press of a contract, dated header periods, the '' default of text columns and the
/// Viniteca parcel and entity mappers. Rows use codes starting with M (year 2091).
/// </summary>
[Collection(CalreRexHostCollection.Name)]
public class ApportsModelTests(CalreRexHost host) : IAsyncLifetime
{
    /// <summary>
    /// xUnit creates a new instance for each test and awaits this before the test runs.
    /// </summary>
    public Task InitializeAsync() => Sql("");

    /// <summary>
    /// Runs after each test, whether it passed or failed.
    /// </summary>
    public Task DisposeAsync() => Sql("");

    [Fact]
    public async Task QualityNoteIsComputedFromTheGrid()
    {
        // Center MC3 uses grid MG1, whose first criterion is MQ1 (type L) and second is MQ2 (type
        // N). One detail line maps MV1 with a value between 10 and 20 to MN1. Another line with
        // empty values maps to MN2.
        await Sql("INSERT INTO pcentre (CODCEN_CN, GSTNQL_CN, GRLNQL_CN) VALUES ('MC3', 1, 'MG1'); INSERT INTO pgnqent (CODGNQ_GN, C01TYP_GN, C02TYP_GN) VALUES ('MG1', 'PAL_CRQMQ1', 'PAL_CRQMQ2');" +
            "INSERT INTO pcritqu (CODCRQ_CQ, TYPDON_CQ) VALUES ('MQ1', 'L'), ('MQ2', 'N'); INSERT INTO pntqual (CODNOT_NQ) VALUES ('MN1'), ('MN2');" +
            "INSERT INTO pgnqdet (CODGNQ_GN, C01COD_GN, C02DEB_GN, C02FIN_GN, CODNOT_NQ) VALUES ('MG1', 'MV1', 10, 20, 'MN1'), ('MG1', '', 0, 0, 'MN2')");

        // MV1 for MQ1 and 15 for MQ2 match the first detail line, so the note is MN1.
        var response = await host.Send("POST", "NoteQualiteServices/calculer_note/MC3", "{\"criteres\":[{\"critere\":\"MQ1\",\"valeur\":\"MV1\"},{\"critere\":\"MQ2\",\"valeur\":\"15\"}]}");

        Assert.Contains("\"note\":\"MN1\"", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task StockFindFiltersByPlace()
    {
        // Two stock rows for the same deliverer, one at place MX and one at MY.
        await Sql("INSERT INTO papport (IDENTI_PP, ANNEEV_XX, CODTIE_TI, CODART_AR, LIESTK_PP, QUANTI_PP) VALUES ('MP1', '2091', 'ML1', 'MA1', 'MX', 5), ('MP2', '2091', 'ML1', 'MA2', 'MY', 7)");

        // Only MX is requested, so the MA2 row at MY must be left out.
        var body = await (await host.Send("POST", "ApportsServices/stock/find/", "{\"livreurs\":[\"ML1\"],\"lieux\":[\"MX\"]}")).Content.ReadAsStringAsync();

        Assert.Contains("\"CodeArticle\":\"MA1\"", body);
        Assert.DoesNotContain("MA2", body);
    }

    [Fact]
    public async Task ContractListsBrokerAndPress()
    {
        // The row with type 11 carries MBR and the row with type 12 carries MPR; the assertions
        // expect them as broker and press respectively. No third is seeded for either code.
        await Sql("INSERT INTO psociet (CODSOC_SO, SOCPAI_SO) VALUES ('MS1', 1); INSERT INTO pcttent (ACTIVE_XX, ANNEEV_XX, CODSOC_SO, NUMCTT_TT, INDCTT_TT, CODTIE_TI, DATSIG_TT) VALUES (1, '2091', 'MS1', 'MK1', '01', 'MT1', '2091-01-01');" +
            "INSERT INTO pctttie (ANNEEV_XX, CODSOC_SO, NUMCTT_TT, INDCTT_TT, TYPTIE_TT, CODTIE_TI) VALUES ('2091', 'MS1', 'MK1', '01', '', 'MT1');" +
            "INSERT INTO pcttrsp (CODTIE_TI, ANNEEV_XX, NUMCTT_TT, INDCTT_TT, TYPTIE_VC, CODRST_S_VC) VALUES ('MT1', '2091', 'MK1', '01', '11', 'MBR'), ('MT1', '2091', 'MK1', '01', '12', 'MPR')");

        // The same contract is read once through the single-contract GET and once through the list
        // POST with an empty filter.
        var single = await (await host.Get("ContratServices/contrat/2091/MT1/MK1/01/MS1/")).Content.ReadAsStringAsync();
        var all = await (await host.Send("POST", "ContratServices/contrats/contrats_livreurs/", "{}")).Content.ReadAsStringAsync();

        // NomTiers is the empty string because no third row exists for MPR.
        Assert.Contains("\"Pressoir\":{\"CodeTiers\":\"MPR\",\"NomTiers\":\"\"},\"Courtier\":{\"CodeTiers\":\"MBR\"", single);
        Assert.Contains("\"Pressoir\":{\"CodeTiers\":\"MPR\",\"NomTiers\":\"\"},\"Courtier\":{\"CodeTiers\":\"MBR\"", all);
    }

    [Fact]
    public async Task DepositTakesTheDatedHeaderPeriod()
    {
        // The company name comes only from the dated header row. Its start date is earlier than
        // every date on the deposit, so MName applies.
        await Sql("INSERT INTO psociet (CODSOC_SO) VALUES ('MS4'); INSERT INTO pbnqsoc (CODSOC_SO, CPTSOC_BQ, CODBNQ_BQ) VALUES ('MS4', 1, 'MB4'); INSERT INTO pbanque (CODBNQ_BQ) VALUES ('MB4');" +
            "INSERT INTO pmodreg (CODMRG_MR, TYPMRG_MR) VALUES ('MM4', 'CHQ'); INSERT INTO psocene (CODSOC_SO, CODESO_ES, DEFAUT_ES) VALUES ('MS4', 'ME4', 1);" +
            "INSERT INTO prement (CODSOC_SO, IDTREM_RE, CPTSOC_BQ, CODMRG_MR, TYPEAV_RE, ETATRM_RE, DATBUT_RE, DATDEB_RE, DATREM_RE, DATVAL_RE) VALUES ('MS4', 'MR4', 1, 'MM4', '', '', '2091-09-01', '2091-09-01', '2091-09-01', '2091-09-01');" +
            "INSERT INTO psocend (CODSOC_SO, CODESO_ES, DATDEB_ES, NOMSOC_ES) VALUES ('MS4', 'ME4', '2091-01-01', 'MName')");

        var response = await host.Get("RemiseServices/MS4/remises/MR4");

        Assert.Contains("\"societe\":{\"code\":\"MS4\",\"nom\":\"MName\"}", await response.Content.ReadAsStringAsync());
    }

    /// <summary>The weighing action is written without a vehicle; the vehicle list skips it.</summary>
    [Fact]
    public async Task VehiclesOfACenterAfterAWeighing()
    {
        // @a is bound to the host's admin user. Palette MP1 has no vehicle. Palette MP2 has
        // vehicle MV1 and an action on it.
        await Sql("INSERT INTO pcentre (CODCEN_CN, CENDEP_CN) VALUES ('MC1', 1); INSERT INTO putimcu (CODUTI_UT, PROFIL_CU) VALUES (@a, 'QUA'); INSERT INTO putiprf (CODUTI_UT, PROFIL_CU) VALUES (@a, 'QUA');" +
            "INSERT INTO pmcupal (IDTPAL_MP, ANNEEV_XX, CENDEP_MP, CENARR_MP, ETACRT_MP, VEHCRT_MP, DATCRPL_MP, DATCUE_MP, DTHARR_MP, DTHDEP_MP) VALUES " +
            "('MP1', '2091', 'MC1', 'MC1', 'EXP', '', CURDATE(), CURDATE(), NOW(), NOW()), ('MP2', '2091', 'MC1', '', 'EXP', 'MV1', CURDATE(), CURDATE(), NOW(), NOW());" +
            "INSERT INTO pmcuact (IDTACT_MA, IDTPAL_MP, CENDEP_MA, CODVEH_VH, TYPACT_MA, HORODA_MA, DATHEU_MA, DATCUE_MA) VALUES ('MA2', 'MP2', 'MC1', 'MV1', 'EXP', NOW(), NOW(), CURDATE())");
        // Weighs MP1 in full. The response body is shown if the status is not a success.
        var weighing = await host.Send("PUT", "PaletteCueilletteServices/2091/MP1/full/", "{\"pesee\":{\"nombreCaisses\":1,\"poidsBrut\":10,\"poidsNet\":9}}");
        Assert.True(weighing.IsSuccessStatusCode, await weighing.Content.ReadAsStringAsync());

        var response = await host.Get("SuiviVehiculesCueilletteServices/2091/MC1/");

        // The vehicle list shows only MV1, from MP2's action.
        Assert.Equal("[{\"vehicule\":\"MV1\",\"statut\":0,\"centre\":\"MC1\"}]", await response.Content.ReadAsStringAsync());
    }

    /// <summary>Read by identifier, so the entity context an earlier test left in the stand-in filters nothing.</summary>
    [Fact]
    public async Task VinitecaParcelAndEntityComeBack()
    {
        // The parameters point the API profile at @u, the outside service's URL, and set the root
        // entity to MROOT.
        await Sql("INSERT INTO ppargen (ANNEEV_XX, CODPAR_PG, VALEUR_PG) VALUES ('', 'MCU_APIVTK_PROFIL', 'MVTK'), ('', 'MCU_APIVTK_ENTITY', 'MROOT'); INSERT INTO papient (CODAPI_AP, URLAPI_AP) VALUES ('MVTK', @u)");
        using var outside = new HttpClient { BaseAddress = new Uri(CalreRexHarvestTests.VinitecaUrl + "/") };
        // Logs in to the outside service and sends its jwtToken as a bearer header on every later
        // call.
        outside.DefaultRequestHeaders.Add("Authorization", "Bearer " + (await outside.GetFromJsonAsync<System.Text.Json.Nodes.JsonObject>("LoginViniteca/m"))!["jwtToken"]);
        // Creates the parcel and its entity directly in the outside service. The host then reads
        // them back through its own services.
        await outside.PostAsJsonAsync("HarvestParcel", new { harvestParcelId = "MH1", parcelId = "MH1", harvestParcelCode = "MPC1", harvestParcelName = "MParcel", areaCode = "MAR1", entityCode = "MROOT", entityLabel = "MRoot" });
        await outside.PostAsJsonAsync("Entity", new { entityId = "MROOT", entityCode = "MROOT", entityLabel = "MRoot" });
        try
        {
            // The year is passed as the annee query parameter.
            var parcel = await (await host.Get("HarvestParcelServices/MH1?annee=2091")).Content.ReadAsStringAsync();
            var entity = await (await host.Get("HarvestParcelEntityServices/MROOT?annee=2091")).Content.ReadAsStringAsync();

            Assert.Contains("\"identifiant\":\"MH1\",\"codeParcelle\":\"MPC1\",\"nomParcelle\":\"MParcel\"", parcel);
            // No area label was posted, so libelleCru comes back null.
            Assert.Contains("\"codeCru\":\"MAR1\",\"libelleCru\":null,\"codeEntite\":\"MROOT\",\"nomEntite\":\"MRoot\"", parcel);
            Assert.Equal("{\"identifiant\":\"MROOT\",\"code\":\"MROOT\",\"nom\":\"MRoot\"}", entity);
        }
        finally
        {
            // The outside records are removed even when an assertion fails, because the Sql
            // cleanup does not reach that service.
            await outside.DeleteAsync("HarvestParcel/MH1");
            await outside.DeleteAsync("Entity/MROOT");
        }
    }

    /// <summary>The import awaits its validators and reads the consolidation rules in their order.</summary>
    [Fact]
    public async Task ImportWithAnUnknownHarvesterIsRefusedWithItsFailure()
    {
        // Emitter MEMT is declared through MR1. All ten APPT_CRQ parameters point at the numeric
        // criterion MQ9.
        await Sql("INSERT INTO papxrec (CODREC_RA, IDTEMT_EA) VALUES ('MR1', 'MEMT'); INSERT INTO pcritqu (CODCRQ_CQ, TYPDON_CQ) VALUES ('MQ9', 'N');" +
            "INSERT INTO ppargen (CODPAR_PG, VALEUR_PG) VALUES ('APPT_CRQ_01', 'MQ9'),('APPT_CRQ_02', 'MQ9'),('APPT_CRQ_03', 'MQ9'),('APPT_CRQ_04', 'MQ9'),('APPT_CRQ_05', 'MQ9'),('APPT_CRQ_06', 'MQ9'),('APPT_CRQ_07', 'MQ9'),('APPT_CRQ_08', 'MQ9'),('APPT_CRQ_09', 'MQ9'),('APPT_CRQ_10', 'MQ9')");

        // Deliverer ML9 is not seeded, so the import is refused and its failure names the
        // CodeTiers field.
        var response = await host.Send("POST", "ApportsServices/import/", "{\"clientId\":{\"ident\":\"MEMT\",\"nom\":\"M\"},\"apports\":[{\"identifiant\":\"MIMP1\",\"annee\":\"2091\",\"typeLigne\":0,\"particularites\":[\"\",\"\",\"\",\"\",\"\"],\"criteres\":[null,null,null,null,null,null,null,null,null,null],\"quantitesComplementaires\":[null,null,null,null,null],\"quantite\":10,\"contrat\":{\"annee\":\"2091\",\"codeInterne\":\"MK9\"},\"donneesPesees\":{\"cepage\":{\"codeInterne\":\"MV9\"},\"produit\":{\"codeInterne\":\"MP9\"},\"classement\":{\"codeInterne\":\"MR9\"},\"destinataire\":{\"codeInterne\":\"MD9\"}},\"donneesLot\":{\"cepage\":{\"codeInterne\":\"MV9\"},\"produit\":{\"codeInterne\":\"MP9\"}},\"donneesDeclaration\":{\"produit\":{\"codeInterne\":\"MP9\"}},\"surfaceCueillette\":{\"particularites\":[\"\",\"\",\"\",\"\",\"\"]},\"centre\":{\"codeInterne\":\"MC1\"},\"livreur\":{\"codeInterne\":\"ML9\"}}]}");

        Assert.Contains("\"FieldName\":\"CodeTiers\"", await response.Content.ReadAsStringAsync());
    }

    /// <summary>Removes the test rows, then runs sql (non-strict, as the other seeds) with the user as @a and the stand-in url as @u.</summary>
    private static Task Sql(string sql) => Db.Scalar("calrerex_apports",
            "SET SESSION sql_mode = ''; DELETE FROM pcentre WHERE CODCEN_CN IN ('MC1', 'MC3'); DELETE FROM pgnqent WHERE CODGNQ_GN = 'MG1'; DELETE FROM pgnqdet WHERE CODGNQ_GN = 'MG1';" +
            "DELETE FROM pcritqu WHERE CODCRQ_CQ IN ('MQ1', 'MQ2', 'MQ9'); DELETE FROM pntqual WHERE CODNOT_NQ IN ('MN1', 'MN2'); DELETE FROM papport WHERE CODTIE_TI = 'ML1';" +
            "DELETE FROM psociet WHERE CODSOC_SO IN ('MS1', 'MS4'); DELETE FROM pcttent WHERE CODSOC_SO = 'MS1'; DELETE FROM pctttie WHERE CODSOC_SO = 'MS1'; DELETE FROM pcttrsp WHERE CODTIE_TI = 'MT1';" +
            "DELETE FROM pbnqsoc WHERE CODSOC_SO = 'MS4'; DELETE FROM pbanque WHERE CODBNQ_BQ = 'MB4'; DELETE FROM pmodreg WHERE CODMRG_MR = 'MM4'; DELETE FROM prement WHERE CODSOC_SO = 'MS4';" +
            "DELETE FROM psocene WHERE CODSOC_SO = 'MS4'; DELETE FROM psocend WHERE CODSOC_SO = 'MS4'; DELETE FROM putimcu WHERE CODUTI_UT = @a; DELETE FROM putiprf WHERE CODUTI_UT = @a;" +
            "DELETE FROM pmcupes WHERE IDTACT_MA IN (SELECT IDTACT_MA FROM pmcuact WHERE IDTPAL_MP IN ('MP1', 'MP2')); DELETE FROM pmcuact WHERE IDTPAL_MP IN ('MP1', 'MP2'); DELETE FROM pmcupal WHERE ANNEEV_XX = '2091';" +
            "DELETE FROM ppargen WHERE VALEUR_PG IN ('MVTK', 'MROOT', 'MQ9'); DELETE FROM papient WHERE CODAPI_AP = 'MVTK';" +
            "DELETE FROM papxrec WHERE CODREC_RA = 'MR1'; DELETE FROM papximp WHERE IDTORG_PP = 'MIMP1';" + sql, ("@a", CalreRexHost.Admin), ("@u", CalreRexHarvestTests.VinitecaUrl));
}
