/*
 * Checks billing, attestation, modification and maintenance routes on the shared host. Rows for
 * company BX1, counter type bRH and third BT1 are written to the apports database before the class
 * runs and removed after it. InitializeAsync and DisposeAsync both go through Execute, which
 * always deletes the test rows before running its sql. Renewal is a JSON body whose company the
 * tests fill in through the @c marker.
 */
using System.Net;
using Id.Tests.Infrastructure;
using Xunit;

namespace Id.Tests.CalreRexApi;

/// <summary>
/// Billing, attestation, modification and maintenance routes, on company BX1 (with a renewal
/// counter type for model bM, a due date and an RF attestation) and third BT1.
/// </summary>
[Collection(CalreRexHostCollection.Name)]
public class CalreRexBillingTests(CalreRexHost host) : IAsyncLifetime
{
    private const string Renewal = "{\"reprises\":[{\"annee\":\"2024\",\"modele\":\"bM\",\"societe\":\"@c\",\"compteSociete\":{\"numero\":1},\"typeAV\":\"A\",\"typeTiers\":0,\"libelle1\":\"b\",\"libelle2\":\"\",\"ventilationRib\":\"\"," +
        "\"echeances\":[{\"tiers\":\"BT1\",\"acheteur\":\"BT1\",\"pressoir\":\"BT1\",\"date\":\"2024-09-01\",\"montants\":{\"montantHtAssujetti\":10},\"assujettissement\":true,\"suspension\":false,\"ventilation\":{\"tiers\":\"BT1\",\"montantNet\":10,\"modeReglement\":\"V\",\"compte\":{\"numero\":1}}}]}]}";

    /// <summary>
    /// Counter type bRH is tied to model bM for 2024, matching Renewal's modele. A due date and an
    /// RF attestation for 2024 are attached to BX1 and BT1.
    /// </summary>
    public Task InitializeAsync() => Execute(
        "SET SESSION sql_mode = ''; INSERT INTO psociet (CODSOC_SO) VALUES (@c);" +
        "INSERT INTO ptypcpt (CODTYP_TC, NATURE_TC, TYPEAV_TC, CODMOD_MF) VALUES (@k, 'RHC', 'A', 'bM'); INSERT INTO pcptfac (CODTYP_TC, ANNEEV_XX) VALUES (@k, '2024');" +
        "INSERT INTO pechrem (CODSOC_SO, DATECH_ER, IDTECR_ER, MNTNET_ER, TIEECH_ER, TYPEAV_ER, TYPECH_ER, TYPTIE_ER) VALUES (@c, '2024-09-01', 'bECH1', 10, @t, 'A', 'TIE', 'L');" +
        "INSERT INTO patsdoc (ANNEEV_XX, CODSOC_SO, CODTIE_TI, DOCUME_XX, TYPATS_XX) VALUES ('2024', @c, @t, 'JVBERi0=', 'RF')");

    public Task DisposeAsync() => Execute("");

    [Theory]
    [InlineData("GET", "EcheancesServices/BX1/echeances", null)]
    [InlineData("GET", "RemiseServices/BX1/remises", null)]
    [InlineData("GET", "AttestationServices/document/BX1/RF/2024", null)]
    [InlineData("POST", "ModificationServices/modification/set_modif_tiers/", "{\"tiers\":\"BT1\",\"txt\":\"b\",\"titre\":\"b\"}")]
    [InlineData("POST", "ModificationServices/modification/set_modif_contrat/", "{\"tiers\":\"BT1\",\"annee\":\"2024\",\"soc\":\"BX1\",\"num\":\"1\",\"ind\":\"0\",\"txt\":\"b\",\"titre\":\"b\"}")]
    [InlineData("POST", "ServerMaintenanceServices/clearcaches/", null)]
    [InlineData("GET", "SocieteServices", null)]
    [InlineData("GET", "TiersServices/tiers/?options.types=LIV", null)]
    [InlineData("GET", "HealthCheckServices", null)]
    public async Task RouteAnswers(string method, string route, string? json)
    {
        var response = await host.Send(method, route, json);
        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task RenewalCreatesDocumentBilledToItsThird()
    {
        // The renewal must create a pcalent row for BX1 billed to BT1 through TIEFAC_CE.
        var response = await host.Send("POST", "EcheancesDocumentFacturationServices/payments/renewals/", Renewal.Replace("@c", "BX1"));

        Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
        Assert.Equal("BT1", await Db.Scalar("calrerex_apports", "SELECT TIEFAC_CE FROM pcalent WHERE CODSOC_SO = 'BX1'"));
    }

    [Fact]
    public async Task RenewalRefusesUnknownCompany()
    {
        // BZZ is never inserted, so the body must carry the start of the "no company" message.
        var response = await host.Send("POST", "EcheancesDocumentFacturationServices/payments/renewals/", Renewal.Replace("@c", "BZZ"));

        Assert.Contains("Aucune soci", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public void ThirdsWithOneCodeAndTwoNamesAreOneKey()
    {
        // Expects the set to keep one element, meaning Third's equality and hash go by Code and
        // ignore Name.
        var thirds = new HashSet<CalreRex.Info.Model.Facturation.Third> { new() { Code = "BT1", Name = "a" }, new() { Code = "BT1", Name = "b" } };

        Assert.Single(thirds);
    }

    [Fact]
    public async Task MissingAttestationIsNotFound()
    {
        // The extra BZZ segment names a third with no attestation, which must yield 404.
        var response = await host.Get("AttestationServices/document/BX1/RF/2024/BZZ");

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
    }

    /// <summary>Removes the test rows, then runs sql with the same parameters.</summary>
    private static Task Execute(string sql) => Db.Scalar("calrerex_apports",
            "DELETE FROM pcalech WHERE IDTCAL_CE IN (SELECT IDTCAL_CE FROM pcalent WHERE CODSOC_SO = @c); DELETE FROM pcalent WHERE CODSOC_SO = @c;" +
            "DELETE FROM psociet WHERE CODSOC_SO = @c; DELETE FROM ptypcpt WHERE CODTYP_TC = @k; DELETE FROM pcptfac WHERE CODTYP_TC = @k; DELETE FROM pechrem WHERE CODSOC_SO = @c;" +
            "DELETE FROM patsdoc WHERE CODSOC_SO = @c; DELETE FROM pmbatie WHERE CODTIE_TI = @t; DELETE FROM pmbacnt WHERE CODTIE_TI = @t;" + sql,
        ("@c", "BX1"), ("@k", "bRH"), ("@t", "BT1"));
}
