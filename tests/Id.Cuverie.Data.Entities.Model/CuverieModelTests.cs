/*
 * Drives requests through the hosted API with the signed-in client and checks the responses or the
 * rows they leave behind. Each test seeds its own rows with raw SQL and removes them in a finally
 * block, so a failed assert still cleans up. The class shares the API fixture and the non-parallel
 * collection with the other API tests.
 */
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Id.Tests.Infrastructure;
using Xunit;

namespace Id.Tests.CuverieApi;

/// <summary>
/// Requests through the real Cuverie host that need the columns, keys and empty-text defaults of
/// the cuverie model. Rows use codes starting with H15; numbers left out of a seed take 0.
/// </summary>
[Collection(nameof(CuverieApiTests))]
public class CuverieModelTests(CuverieApiFixture api) : IClassFixture<CuverieApiFixture>
{
    /// <summary>
    /// An empty sql_mode turns off strict mode for the session, so MySQL fills the columns an
    /// insert leaves out with implicit defaults instead of rejecting the row.
    /// </summary>
    private static Task<object?> Sql(string sql) => Db.Scalar("cuverie", "SET SESSION sql_mode = ''; " + sql);

    private static StringContent Json(string body) => new(body, Encoding.UTF8, "application/json");

    [Fact]
    public async Task ActiveFiltersReturnTheActiveRows()
    {
        try
        {
            await Sql("INSERT INTO chauff (CODCHA_CF, ACTIVE_XX) VALUES ('H15D', 'O'); INSERT INTO transp (CODTRA_TR, ACTIVE_XX) VALUES ('H15C', 'O');" +
                      "INSERT INTO cru (CODCRU_CR, ACTIVE_XX) VALUES ('H15V', 'O'); INSERT INTO famcru (CODFCR_FC, ACTIVE_XX) VALUES ('H15F', 'O');" +
                      "INSERT INTO mceven (CODEVE_EV, ACTIVE_XX) VALUES ('H15E', 'O')");

            // Each pair is an endpoint whose filter with actif true must list the seeded active
            // code; the response body is searched for the quoted code rather than parsed.
            foreach (var (url, code) in new[] { ("/DriverServices/driver/", "H15D"), ("/CarrierServices/carrier/", "H15C"),
                         ("/VineyardServices/vineyard/", "H15V"), ("/VineyardFamilyServices/vineyardfamily/", "H15F"), ("/CisternEventServices/cisternevent/", "H15E") })
            {
                // The status code is not checked here; only the body's content matters.
                var response = await api.Signed.PostAsync(url, Json("{\"filter\":{\"actif\":true}}"));
                Assert.Contains($"\"{code}\"", await response.Content.ReadAsStringAsync());
            }
        }
        finally
        {
            await Sql("DELETE FROM chauff WHERE CODCHA_CF = 'H15D'; DELETE FROM transp WHERE CODTRA_TR = 'H15C'; DELETE FROM cru WHERE CODCRU_CR = 'H15V';" +
                      "DELETE FROM famcru WHERE CODFCR_FC = 'H15F'; DELETE FROM mceven WHERE CODEVE_EV = 'H15E'");
        }
    }

    [Fact]
    public async Task CisternReadsItsCompartments()
    {
        try
        {
            // Seeds a cistern with two compartments, whose minimum, capacity and height sit in
            // numbered columns; the second set is expected back as the second element of
            // compartiments.
            await Sql("INSERT INTO citerne (CODCIT_CI, NBCOMP_CI, CPCMIN_01, CPCOMP_01, HTCOMP_01, CPCMIN_02, CPCOMP_02, HTCOMP_02) VALUES ('H15K', 2, 5, 30, 120, 10, 45, 140)");

            var cistern = JsonDocument.Parse(await api.Signed.GetStringAsync("/CisternServices/cistern/H15K/")).RootElement;

            var second = cistern.GetProperty("compartiments")[1];
            Assert.Equal(45m, second.GetProperty("capaciteMaxi").GetDecimal());
            Assert.Equal(140, second.GetProperty("hauteur").GetInt16());
        }
        finally
        {
            await Sql("DELETE FROM citerne WHERE CODCIT_CI = 'H15K'");
        }
    }

    [Fact]
    public async Task SplittingReadsItsTypes()
    {
        try
        {
            // Only the second split-type slot is filled; the body is expected to contain its type
            // code and its volume.
            await Sql("INSERT INTO fraction (CODFRA_FR, ACTIVE_XX, CODTFR_02, VOLUME_02) VALUES ('H15S', 'O', 'H15T', 12.5)");

            var body = await api.Signed.GetStringAsync("/SplittingServices/H15S/false/");

            Assert.Contains("\"H15T\"", body);
            Assert.Contains("12.5", body);
        }
        finally
        {
            await Sql("DELETE FROM fraction WHERE CODFRA_FR = 'H15S'");
        }
    }

    [Fact]
    public async Task ProductSummaryHoldsEachAnalysis()
    {
        try
        {
            // Seeds a tank holding product H15P, an analysis group with two analyses, and their
            // analysis types; both samples are posted against that tank and group.
            await Sql("INSERT INTO cuve (CODCUV_CU, CODPRO_PR, ACTIVE_CU, VOLUME_CU) VALUES ('H15T', 'H15P', 'O', 100); INSERT INTO produit (CODPRO_PR) VALUES ('H15P');" +
                      "INSERT INTO anagrp (CODANA_AG, CODANA_01, CODANA_02) VALUES ('H15G', 'H15A', 'H15B'); INSERT INTO anatyp (CODANA_AT) VALUES ('H15A'), ('H15B')");
            const string sample = "{\"typeEchantillon\":\"E\",\"codeGroupeAnalyse\":\"H15G\",\"codeCuve\":\"H15T\",\"codeProduit\":\"H15P\",\"volume\":10,\"details\":[";

            // The summaries are rebuilt before a new sample's lines are stored: the second sample
            // brings the first one's two analyses into them.
            var first = await api.Signed.PostAsync("/LaboratorySampleServices", Json(sample + "{\"codeAnalyse\":\"H15A\",\"valeurAnalyse\":\"12\"},{\"codeAnalyse\":\"H15B\",\"valeurAnalyse\":\"3\"}]}"));
            var second = await api.Signed.PostAsync("/LaboratorySampleServices", Json(sample + "{\"codeAnalyse\":\"H15A\",\"valeurAnalyse\":\"13\"}]}"));

            // The failure message shows the second response's body, because that request is the
            // one that rebuilds the summary.
            Assert.True(first.IsSuccessStatusCode && second.IsSuccessStatusCode, await second.Content.ReadAsStringAsync());
            Assert.Equal(2L, await Sql("SELECT COUNT(*) FROM anaprod WHERE CODPRO_PR = 'H15P'"));
        }
        finally
        {
            // Deletes sample detail rows before their sample headers, because the subquery finds
            // the details through those headers; the summary rows and the seeded rows follow.
            await Sql("DELETE FROM anaechd WHERE NUMECH_AE IN (SELECT NUMECH_AE FROM anaeche WHERE CODPRO_PR = 'H15P'); DELETE FROM anaeche WHERE CODPRO_PR = 'H15P';" +
                      "DELETE FROM anaprod WHERE CODPRO_PR = 'H15P'; DELETE FROM anacuve WHERE CODCUV_CU = 'H15T'; DELETE FROM cuve WHERE CODCUV_CU = 'H15T';" +
                      "DELETE FROM produit WHERE CODPRO_PR = 'H15P'; DELETE FROM anagrp WHERE CODANA_AG = 'H15G'; DELETE FROM anatyp WHERE CODANA_AT IN ('H15A', 'H15B')");
        }
    }

    [Fact]
    public async Task FermentationSubmitFillsTheTankSummary()
    {
        try
        {
            // The tank's volume comes from its archive balance; PAR_GSTADE 1 means no winemaking stages.
            await Sql("INSERT INTO produit (CODPRO_PR) VALUES ('H15M'); INSERT INTO cuve (CODCUV_CU, CODPRO_PR, ACTIVE_CU, VOLUME_CU, ARCVOL_CU, ARCPRO_CU) VALUES ('H15U', 'H15M', 'O', 100, 100, 'H15M');" +
                      "INSERT INTO anagrp (CODANA_AG, CODANA_01) VALUES ('H15H', 'H15L'); INSERT INTO anatyp (CODANA_AT, TYPANA_AT) VALUES ('H15L', 1);" +
                      "INSERT INTO paramcat (TYPCAT_PC, NUMERO_PC, VATEXT_PC, VAMONE_PC) VALUES ('FER_CODANG', '01', 'H15H', 0), ('PAR_GSTADE', '01', '', 1)");
            // Clears the server caches after the paramcat rows change, so the submit reads the new
            // parameters rather than values cached by earlier requests.
            await api.Signed.PostAsync("/ServerMaintenanceServices/clearcaches/", null);

            var response = await api.Signed.PostAsync("/FermentationMonitoringServices/submit/",
                Json("{\"typeSuivi\":\"FA\",\"dateSuivi\":\"2015-01-15\",\"cuves\":[{\"code\":\"H15U\",\"heure\":\"10:00\",\"analyses\":[{\"code\":\"H15L\",\"valeur\":\"12.5\"}]}]}"));

            Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
            // GROUP_CONCAT joins every matching summary value, so a duplicate row would read
            // "12.5,12.5" and fail the assert.
            Assert.Equal("12.5", await Sql("SELECT GROUP_CONCAT(VALANA_AD) FROM anacuve WHERE CODCUV_CU = 'H15U' AND CODANA_AT = 'H15L'"));
        }
        finally
        {
            // The anaelot row removed is keyed by the tracking type FA joined to the submit date
            // without dashes, which is the lot the submit is expected to create.
            await Sql("DELETE FROM anaechd WHERE NUMECH_AE IN (SELECT NUMECH_AE FROM anaeche WHERE CODCUV_CU = 'H15U'); DELETE FROM anaeche WHERE CODCUV_CU = 'H15U'; DELETE FROM anaelot WHERE NUMLOT_AL = 'FA20150115';" +
                      "DELETE FROM anacuve WHERE CODCUV_CU = 'H15U'; DELETE FROM anaprod WHERE CODPRO_PR = 'H15M'; DELETE FROM cuve WHERE CODCUV_CU = 'H15U'; DELETE FROM produit WHERE CODPRO_PR = 'H15M';" +
                      "DELETE FROM anagrp WHERE CODANA_AG = 'H15H'; DELETE FROM anatyp WHERE CODANA_AT = 'H15L'; DELETE FROM paramcat WHERE TYPCAT_PC IN ('FER_CODANG', 'PAR_GSTADE')");
            // Clears the caches again so the removed parameters are not kept for later tests.
            await api.Signed.PostAsync("/ServerMaintenanceServices/clearcaches/", null);
        }
    }

    [Fact]
    public async Task ActivityUpdateWithoutPlanReplacesTheRow()
    {
        try
        {
            await Sql("INSERT INTO chauff (CODCHA_CF) VALUES ('H15R'); INSERT INTO mceven (CODEVE_EV) VALUES ('H15W'); INSERT INTO citerne (CODCIT_CI) VALUES ('H15Q')");
            // The same anonymous object serves as the key, and a copy of it made with a new hour
            // through with serves as the replacement row.
            var activity = new { codeChauffeur = "H15R", codeEvent = "H15W", date = "20240901", heure = "1000", codeCiterne = "H15Q" };

            // The create response is not checked; a failure there shows up in the update's assert.
            await api.Signed.PostAsJsonAsync("/CisternActivityServices/postcisternactivity/", new { forceHours = true, cisternActivity = activity });
            var response = await api.Signed.PutAsJsonAsync("/CisternActivityServices/cisternactivity/",
                new { forceHours = true, cisternActivityKey = activity, cisternActivity = activity with { heure = "1100" } });

            Assert.True(response.IsSuccessStatusCode, await response.Content.ReadAsStringAsync());
            // GROUP_CONCAT over all of the driver's rows returns just 1100 only if the update
            // replaced the row instead of adding a second one.
            Assert.Equal("1100", await Sql("SELECT GROUP_CONCAT(HEUEVE_MC) FROM mobcit WHERE CODCHA_CF = 'H15R'"));
        }
        finally
        {
            await Sql("DELETE FROM mobcit WHERE CODCHA_CF = 'H15R'; DELETE FROM chauff WHERE CODCHA_CF = 'H15R'; DELETE FROM mceven WHERE CODEVE_EV = 'H15W'; DELETE FROM citerne WHERE CODCIT_CI = 'H15Q'");
        }
    }
}
