/*
 * End-to-end tests of the CalreRex HTTP host on rows of company I8S in the calrerex_apports
 * database. InitializeAsync seeds everything in one SQL batch and DisposeAsync removes it. Both go
 * through Execute, which always runs the deletions first, so seeding starts clean even after a run
 * that stopped halfway. Tests call the host with Send or Get and check the JSON reply, or they
 * read written rows back through Scalar, where @s is bound to I8S.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Id.Tests.Infrastructure;
using Xunit;

namespace Id.Tests.CalreRexApi;

/// <summary>
/// Favorites, quality criteria, centres, brokers, contracts, price annexes, renewals, deposits and
/// pass tickets, on company I8S: grower I8T1 with contracts I8K1/01 and I8K2/01 (each with broker
/// I8B1 and press I8T2), pressing centre I8C, annex I8AX, remittance I8R bought by I8PR,
/// harvesters I8L1/I8L2.
/// </summary>
[Collection(CalreRexHostCollection.Name)]
public class CalreRexContractsBillingTests(CalreRexHost host) : IAsyncLifetime
{
    /// <summary>
    /// One date literal for each of the eight columns listed after NOMTIE_TI in the ptiersp insert.
    /// </summary>
    private const string Dates = "'2000-01-01','2000-01-01','2000-01-01','2000-01-01','2000-01-01','2000-01-01','2000-01-01','2000-01-01'";

    /// <summary>
    /// An empty sql_mode turns off MySQL strict mode, so inserts that leave other NOT NULL columns
    /// unnamed still succeed. I8K1 gets four third rows, while I8K2 gets only the empty and L
    /// types; pcttrsp links both contracts to I8B1 and I8T2.
    /// </summary>
    public Task InitializeAsync() => Execute(
        "SET SESSION sql_mode = ''; INSERT INTO psociet (CODSOC_SO, ACTIVE_XX, SOCPAI_SO, LIBSOC_SO, NOMSOC_SO) VALUES (@s, 1, 1, '', '');" +
        "INSERT INTO ptiersp (CODTIE_TI, ACTIVE_XX, TIELIV_TI, TIEPRE_TI, TIECOU_TI, NOMTIE_TI, ASJAND_TI, COUASD_TI, DATENT_TI, DATNAI_TI, DATSOR_TI, DSTASD_TI, PREASD_TI, TRCSYN_TI) VALUES " +
        $"('I8T1', 1, 1, 0, 0, '', {Dates}), ('I8T2', 1, 0, 1, 0, '', {Dates}), ('I8B1', 1, 0, 0, 1, '', {Dates}), ('I8PR', 1, 0, 0, 0, 'Buyer', {Dates}), ('I8L1', 1, 1, 0, 0, '', {Dates}), ('I8L2', 1, 1, 0, 0, '', {Dates});" +
        "INSERT INTO pcttent (ACTIVE_XX, ANNEEV_XX, CODSOC_SO, CODTIE_TI, NUMCTT_TT, INDCTT_TT, LIBCTT_TT, DESCTT_TT, DATSIG_TT) VALUES " +
        "(1, '2024', @s, 'I8T1', 'I8K1', '01', '', '', '2024-01-01'), (1, '2024', @s, 'I8T1', 'I8K2', '01', '', '', '2024-01-01');" +
        "INSERT INTO pctttie (ANNEEV_XX, CODSOC_SO, CODTIE_TI, NUMCTT_TT, INDCTT_TT, TYPTIE_TT, CODTIE_TT, CODMOD_MF, MRGACH_TT, MRGVTE_TT) VALUES " +
        "('2024', @s, 'I8T1', 'I8K1', '01', '', 'I8T1', '', '', ''), ('2024', @s, 'I8T1', 'I8K1', '01', 'L', 'I8T1', '', '', ''), ('2024', @s, 'I8T1', 'I8K1', '01', 'C', 'I8B1', '', '', '')," +
        "('2024', @s, 'I8T1', 'I8K1', '01', 'P', 'I8T2', '', '', ''), ('2024', @s, 'I8T1', 'I8K2', '01', '', 'I8T1', '', '', ''), ('2024', @s, 'I8T1', 'I8K2', '01', 'L', 'I8T1', '', '', '');" +
        "INSERT INTO pcttrsp (CODTIE_TI, ANNEEV_XX, NUMCTT_TT, INDCTT_TT, TYPTIE_VC, CODRST_S_VC) VALUES ('I8T1', '2024', 'I8K1', '01', '11', 'I8B1'), ('I8T1', '2024', 'I8K1', '01', '12', 'I8T2'), ('I8T1', '2024', 'I8K2', '01', '11', 'I8B1'), ('I8T1', '2024', 'I8K2', '01', '12', 'I8T2');" +
        "INSERT INTO pcentre (ACTIVE_XX, CODCEN_CN, CENPRE_CN, NOMCEN_CN, CODSOC_SO, SCNPAL_CN) VALUES (1, 'I8C', 1, '', '', '');" +
        "INSERT INTO panxent (ACTIVE_XX, ANNEEV_XX, CODANX_AN, LIBANX_AN, LIBRED_AN, QCREAT_XX, QMODIF_XX) VALUES (1, '2025', 'I8AX', '', '', '', '');" +
        "INSERT INTO ptypcpt (CODTYP_TC, NATURE_TC, TYPEAV_TC, CODMOD_MF) VALUES ('I8H', 'RHC', 'A', 'I8M'); INSERT INTO pcptfac (CODTYP_TC, ANNEEV_XX) VALUES ('I8H', '2024');" +
        "INSERT INTO psocene (CODSOC_SO, CODESO_ES, DEFAUT_ES) VALUES (@s, 'I8E', 1); INSERT INTO psocend (CODSOC_SO, CODESO_ES, NOMSOC_ES) VALUES (@s, 'I8E', '');" +
        "INSERT INTO pbnqsoc (CODSOC_SO, CPTSOC_BQ, CODBNQ_BQ) VALUES (@s, 1, 'I8Q'); INSERT INTO pbanque (CODBNQ_BQ) VALUES ('I8Q');" +
        "INSERT INTO pmodreg (CODMRG_MR, ACTIVE_XX, TYPMRG_MR, CODETA_EE, CODMOP_MF, LIBECH_MR, LIBMRG_MR, LIBRED_MR, QCREAT_XX, QMODIF_XX, TYPEFF_MR) VALUES ('I8G', 1, 'VIR', '', '', '', '', '', '', '', '');" +
        "INSERT INTO prement (IDTREM_RE, CODSOC_SO, CPTSOC_BQ, CODMRG_MR, TIEACH_RE, TYPEAV_RE, ETATRM_RE, DATBUT_RE, DATDEB_RE, DATREM_RE, DATVAL_RE) VALUES ('I8R', @s, 1, 'I8G', 'I8PR', 'A', '', '2024-09-01', '2024-09-01', '2024-09-01', '2024-09-01');" +
        "INSERT INTO particl (CODART_AR, ACTIVE_XX, LIBART_AR, CODUNI_UF) VALUES ('I8A', 1, '', ''); INSERT INTO ptypcsk (CODTYP_CS, CODREF_CS, CODTYP_TM, POSSOC_CS, TAINUM_CS, TAISOC_CS) VALUES ('RLP', '', '', 1, 4, 0)");

    /// <summary>
    /// Passing empty SQL leaves only Execute's deletions.
    /// </summary>
    public Task DisposeAsync() => Execute("");

    [Fact]
    public async Task FavoritesAreAddedAndRemoved()
    {
        // Two values are stored under data type I8F and then I8a is removed, so the read-back must
        // list only I8b.
        Assert.True((await host.Send("PUT", "FavorisServices/favoris/donnees/I8F/", "[\"I8a\",\"I8b\"]")).IsSuccessStatusCode);
        Assert.True((await host.Send("DELETE", "FavorisServices/favoris/donnees/I8F/I8a", null)).IsSuccessStatusCode);

        Assert.Equal(new[] { "I8b" }, await (await host.Get("FavorisServices/favoris/donnees/I8F/")).Content.ReadFromJsonAsync<string[]>());
    }

    [Fact]
    public async Task QualityCriterionKeepsBlockingFlag()
    {
        // The blocking flag sits inside "contraintes"; the test reads it back with a GET to check
        // it survived the round trip.
        var response = await host.Send("POST", "QualityCriterionServices", "{\"code\":\"I8Q\",\"libelle\":\"q\",\"libelleReduit\":\"q\",\"type\":\"N\",\"profilCueillette\":\"\"," +
            "\"contraintes\":{\"longueurPartieEntiere\":3,\"valeurMin\":\"0\",\"valeurMax\":\"9\",\"bloquant\":true}}");

        // The reply body is the assertion message, so a failure shows the server's error.
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        Assert.True((await Json("QualityCriterionServices/I8Q")).GetProperty("contraintes").GetProperty("bloquant").GetBoolean());
    }

    [Fact]
    public async Task PressingCentresAreFound()
    {
        // The only filter is centrePressurage, and I8C is seeded with CENPRE_CN set to 1.
        var response = await host.Send("POST", "CentreServices/find/", "{\"filtres\":{\"centrePressurage\":true}}");

        Assert.Contains("\"I8C\"", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task BrokerListsItsGrowersAndPresses()
    {
        // The 2024 list may hold other brokers, so I8B1 is picked out by CodeEntite.
        var broker = (await Json("CourtierServices/courtiers/2024/")).EnumerateArray().Single(b => b.GetProperty("CodeEntite").GetString() == "I8B1");

        // GetRawText compares exact JSON. I8T1 is linked to I8B1 through both contracts, yet it
        // must appear only once.
        Assert.Equal("[\"I8T1\"]", broker.GetProperty("Livreurs").GetRawText());
        Assert.Equal("[\"I8T2\"]", broker.GetProperty("Pressoirs").GetRawText());
        // The single-broker route for the same year must give the same presses as the list.
        Assert.Equal("[\"I8T2\"]", (await Json("CourtierServices/courtier/I8B1/2024/")).GetProperty("Pressoirs").GetRawText());
    }

    [Fact]
    public async Task GrowerContractsComeOnceWithTheirInvoicedThirds()
    {
        // tiersFac=true asks for invoiced thirds. I8K1 has several third rows, yet each contract
        // must come back only once.
        var contracts = await Json("ContratServices/contrat/tiers/I8T1/I8S/2024/?tiersFac=true");

        Assert.Equal(new[] { "I8K1", "I8K2" }, contracts.EnumerateArray().Select(c => c.GetProperty("NumContrat").GetString()).Order());
        // Both contracts' lists are joined because the order of the array is not fixed.
        Assert.Contains("I8B1", contracts[0].GetProperty("TiersFactures").GetRawText() + contracts[1].GetProperty("TiersFactures").GetRawText());
    }

    [Fact]
    public async Task HarvesterContractsComeForEachBaseContract()
    {
        var response = await host.Send("POST", "ContratServices/contrats/get_contrats_livreurs/",
            "{\"contratsBase\":[{\"Annee\":\"2024\",\"Societe\":\"I8S\",\"NumCtt\":\"I8K1\"},{\"Annee\":\"2024\",\"Societe\":\"I8S\",\"NumCtt\":\"I8K2\"}]}");

        // Two base contracts are sent, so two entries are expected.
        Assert.Equal(2, (await response.Content.ReadFromJsonAsync<JsonElement>()).GetArrayLength());
    }

    [Fact]
    public async Task ThirdsComeOnceWhateverTheirContractRoles()
    {
        var thirds = await Json("TiersServices/tiers/");

        // Only codes with the I8 prefix are kept because the table may hold other thirds. I8T1 and
        // I8T2 sit on several contract rows, yet each must be listed once.
        Assert.Equal(new[] { "I8B1", "I8L1", "I8L2", "I8PR", "I8T1", "I8T2" }, thirds.EnumerateArray().Select(t => t.GetProperty("code").GetString()!).Where(c => c.StartsWith("I8")).Order());
    }

    [Fact]
    public async Task HarvesterContractListKeepsToItsFilter()
    {
        // The filter keeps year 2024, deliverer I8T1 and contract I8K2, so I8K1 must drop out
        // although it belongs to the same third.
        var response = await host.Send("POST", "ContratServices/contrats/contrats_livreurs/", "{\"Annees\":[\"2024\"],\"Livreurs\":[\"I8T1\"],\"NumerosContrat\":[\"I8K2\"]}");

        var contract = Assert.Single((await response.Content.ReadFromJsonAsync<JsonElement>()).EnumerateArray());
        Assert.Equal("I8K2", contract.GetProperty("NumContrat").GetString());
        // I8K2 has no pctttie row of type C, yet its broker is expected to be I8B1, which pcttrsp
        // links to it.
        Assert.Equal("I8B1", contract.GetProperty("Courtier").GetProperty("CodeTiers").GetString());
    }

    [Fact]
    public async Task PriceAnnexDetailsComeBack()
    {
        // The annex is the only row seeded for 2025.
        Assert.Equal("I8AX", (await Json("AnnexePrixServices/2025/I8AX/?details=true")).GetProperty("code").GetString());
    }

    [Fact]
    public async Task RenewalsMakeOneDocumentPerThirdWithSummedLines()
    {
        // Builds one due-date entry in which the same third is tiers, buyer and press; the amount
        // goes both to montantHtAssujetti and to montantNet.
        static string Line(string third, int amount) => $"{{\"tiers\":\"{third}\",\"acheteur\":\"{third}\",\"pressoir\":\"{third}\",\"date\":\"2024-09-01\",\"montants\":{{\"montantHtAssujetti\":{amount}}}," +
            $"\"assujettissement\":true,\"suspension\":false,\"ventilation\":{{\"tiers\":\"{third}\",\"montantNet\":{amount},\"modeReglement\":\"V\",\"compte\":{{\"numero\":1}}}}}}";
        // Three entries under model I8M, which ptypcpt ties to type I8H: I8L1 at 100 and 50, and
        // I8L2 at 200.
        var response = await host.Send("POST", "EcheancesDocumentFacturationServices/payments/renewals/", "{\"reprises\":[{\"annee\":\"2024\",\"modele\":\"I8M\",\"societe\":\"I8S\",\"compteSociete\":{\"numero\":1}," +
            $"\"typeAV\":\"A\",\"typeTiers\":0,\"libelle1\":\"r\",\"libelle2\":\"\",\"ventilationRib\":\"\",\"echeances\":[{Line("I8L1", 100)},{Line("I8L1", 50)},{Line("I8L2", 200)}]}}]}}");

        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        // One document per third is expected, so I8L1 totals 100 + 50 = 150 and I8L2 stays at 200.
        // Ordering GROUP_CONCAT by third gives a stable string.
        Assert.Equal("I8L1=150,I8L2=200", await Scalar("SELECT GROUP_CONCAT(CONCAT(e.TIEFAC_CE, '=', h.MHTASJ_CH) ORDER BY e.TIEFAC_CE) FROM pcalent e JOIN pcalech h ON h.IDTCAL_CE = e.IDTCAL_CE WHERE e.CODSOC_SO = @s"));
    }

    [Fact]
    public async Task DepositNamesItsBuyer()
    {
        // Remittance I8R was seeded with I8PR as its buyer.
        Assert.Contains("I8PR", (await Json("RemiseServices/I8S/remises/I8R")).GetProperty("acheteur").GetRawText());
    }

    [Fact]
    public async Task ResubmittedBillReplacesItsLines()
    {
        // id is either empty or an "identifiant" property ending with a comma, spliced in as the
        // object's first member.
        static string Bill(string id, string lines) => $"{{{id}\"societe\":\"I8S\",\"depot\":\"I8C\",\"dateMouvement\":\"2024-09-01T00:00:00\",\"lignes\":[{lines}]}}";
        static string Line(string harvester, int quantity) => $"{{\"depot\":\"I8C\",\"livreur\":\"{harvester}\",\"article\":\"I8A\",\"quantite\":{quantity}}}";
        // The first post has no identifier and holds lines of 40 for I8L1 and 60 for I8L2; its
        // body, read as text, is reused as the identifier.
        var id = await (await host.Send("POST", "RepriseLaissezPasserServices/bon/", Bill("", Line("I8L1", 40) + "," + Line("I8L2", 60)))).Content.ReadAsStringAsync();

        // The resubmission carries that identifier and a single line of 45 for I8L1.
        var response = await host.Send("POST", "RepriseLaissezPasserServices/bon/", Bill($"\"identifiant\":\"{id}\",", Line("I8L1", 45)));

        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        // Only I8L1=45 may remain, so both the I8L2 line and the quantity of 40 must be gone.
        Assert.Equal("I8L1=45", await Scalar("SELECT GROUP_CONCAT(CONCAT(CODTIE_TI, '=', QTEDRT_RL)) FROM preplps WHERE CODSOC_SO = @s"));
    }

    private async Task<JsonElement> Json(string route)
    {
        // Success is asserted before parsing, with the body as the message, so a failed route
        // reports its error instead of a JSON exception.
        var response = await host.Get(route);
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    private static Task<object?> Scalar(string sql) => Db.Scalar("calrerex_apports", sql, ("@s", "I8S"));

    /// <summary>Removes the test rows, then runs sql with the same parameter.</summary>
    private static Task Execute(string sql) => Scalar(
            "DELETE FROM pfavdon WHERE TYPDON_FD = 'I8F'; DELETE FROM pcritqu WHERE CODCRQ_CQ = 'I8Q'; DELETE FROM pcentre WHERE CODCEN_CN = 'I8C'; DELETE FROM panxent WHERE CODANX_AN = 'I8AX';" +
            "DELETE FROM ptiersp WHERE CODTIE_TI LIKE 'I8%'; DELETE FROM pcttrsp WHERE CODTIE_TI LIKE 'I8%'; DELETE FROM pcttent WHERE CODSOC_SO = @s; DELETE FROM pctttie WHERE CODSOC_SO = @s; DELETE FROM psociet WHERE CODSOC_SO = @s;" +
            "DELETE FROM pcalech WHERE IDTCAL_CE IN (SELECT IDTCAL_CE FROM pcalent WHERE CODSOC_SO = @s); DELETE FROM pcalent WHERE CODSOC_SO = @s;" +
            "DELETE FROM ptypcpt WHERE CODTYP_TC = 'I8H'; DELETE FROM pcptfac WHERE CODTYP_TC = 'I8H'; DELETE FROM psocene WHERE CODSOC_SO = @s; DELETE FROM psocend WHERE CODSOC_SO = @s;" +
            "DELETE FROM pbnqsoc WHERE CODSOC_SO = @s; DELETE FROM pbanque WHERE CODBNQ_BQ = 'I8Q'; DELETE FROM pmodreg WHERE CODMRG_MR = 'I8G'; DELETE FROM prement WHERE CODSOC_SO = @s;" +
            "DELETE FROM preplps WHERE CODSOC_SO = @s; DELETE FROM pcptstk WHERE CODSOC_SO = @s; DELETE FROM particl WHERE CODART_AR = 'I8A'; DELETE FROM ptypcsk WHERE CODTYP_CS = 'RLP';" + sql);
}
