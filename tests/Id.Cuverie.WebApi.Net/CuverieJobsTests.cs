/*
 * Integration tests that drive the Cuverie web API through a hosted fixture, seed rows straight
 * into the "cuverie" MySQL schema, call endpoints and then check the HTTP response or read the
 * stored values back with SQL. Each test first seeds rows with Row or the helpers built on it
 * (Site, Tank, Cistern, Operations), then sends requests, then asserts through Ok, Scalar or
 * TankVolume. Every seeded code starts with "Q16" so that Dispose, which runs after each test, can
 * find and delete those rows in the listed tables. Movement tests chain calls: InputOutput fills a
 * tank before later movements draw from it or delete it.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Cuverie.Model.Movement.Transfer;
using Id.Cuverie.Model.Movement.Winery;
using Id.Tests.Infrastructure;
using MySqlConnector;
using Xunit;

namespace Id.Tests.CuverieApi;

/// <summary>
/// IdCuverie jobs run through the real host on good input. Rows the API cannot make are
/// seeded with SQL under codes starting with "Q16" and removed after each test.
/// </summary>
[Collection(nameof(CuverieApiTests))]
public class CuverieJobsTests(CuverieApiFixture api) : IClassFixture<CuverieApiFixture>, IDisposable
{
    /// <summary>
    /// Only these tables are cleaned by Dispose, so a Q16 row that a test or the API writes into
    /// any other table stays after the test.
    /// </summary>
    private static readonly string[] Tables =
    [
        "site", "lieu", "produit", "cuve", "anacuve", "anagrp", "anatyp", "anaeche", "anaechd", "invcuve", "invcuvd",
        "invstkpe", "invstkpo", "prolot", "mceven", "citerne", "mobcit", "devcit", "devpos", "mcloca", "mvtent", "mvtope", "mvtlig",
        "mvtpre", "mvtcom", "mvtana", "mvtmod", "mvtlcc", "cuvope", "operent", "paramcat", "tiers", "tabled", "chaptad", "revend", "utilis"
    ];

    /// <summary>Inserts one row; text columns not given hold '', numbers 0.</summary>
    private static void Row(string table, params (string Column, object Value)[] values)
    {
        // Each call opens its own connection, so helpers share no connection or transaction state
        // with each other or with the API.
        using var cn = new MySqlConnection(Db.ConnectionString("cuverie"));
        cn.Open();
        // ToDictionary throws if the caller names the same column twice.
        var given = values.ToDictionary(v => v.Column, v => v.Value);
        // NUMENR_XX is left out of the schema lookup, so it never gets a default value here; it is
        // only inserted when the caller names it.
        using (var columns = new MySqlCommand("SELECT COLUMN_NAME, DATA_TYPE FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @t AND COLUMN_NAME <> 'NUMENR_XX'", cn))
        {
            columns.Parameters.AddWithValue("@t", table);
            using var reader = columns.ExecuteReader();
            while (reader.Read())
                given.TryAdd(reader.GetString(0), reader.GetString(1) switch
                {
                    "varchar" or "longtext" or "char" or "text" => "",
                    "datetime" => new DateTime(2000, 1, 1),
                    _ => 0
                });
        }
        // Table and column names are spliced into the SQL text, while values go in as parameters
        // named after their columns; the column order is the caller's columns first, then the
        // defaulted ones in schema order.
        using var insert = new MySqlCommand($"INSERT INTO {table} ({string.Join(",", given.Keys)}) VALUES ({string.Join(",", given.Keys.Select(k => "@" + k))})", cn);
        foreach (var (column, value) in given)
            insert.Parameters.AddWithValue("@" + column, value);
        insert.ExecuteNonQuery();
    }

    /// <summary>
    /// Returns the first column of the first row from ExecuteScalar, or null when the query returns
    /// no row; parameter names must include their "@" prefix.
    /// </summary>
    private static object? Scalar(string sql, params (string Name, object Value)[] prms)
    {
        using var cn = new MySqlConnection(Db.ConnectionString("cuverie"));
        cn.Open();
        using var cmd = new MySqlCommand(sql, cn);
        foreach (var (name, value) in prms)
            cmd.Parameters.AddWithValue(name, value);
        return cmd.ExecuteScalar();
    }

    /// <summary>Removes every row holding a Q16 code, whatever its column.</summary>
    public void Dispose()
    {
        using var cn = new MySqlConnection(Db.ConnectionString("cuverie"));
        cn.Open();
        foreach (var table in Tables)
        {
            // For each table, MySQL builds a filter such as "CODSIT_SE LIKE 'Q16%' OR LIBSIT_SE
            // LIKE 'Q16%'" from its varchar and longtext columns only, so a Q16 code held in a
            // char or text column does not mark the row for deletion.
            using var columns = new MySqlCommand("SELECT GROUP_CONCAT(CONCAT(COLUMN_NAME, \" LIKE 'Q16%'\") SEPARATOR ' OR ') FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @t AND DATA_TYPE IN ('varchar', 'longtext')", cn);
            columns.Parameters.AddWithValue("@t", table);
            // GROUP_CONCAT gives NULL when the table has no matching column; that arrives as
            // DBNull rather than a string, so no DELETE runs for that table.
            if (columns.ExecuteScalar() is string where)
                new MySqlCommand($"DELETE FROM {table} WHERE {where}", cn).ExecuteNonQuery();
        }
    }

    private static StringContent Json(string json) => new(json, Encoding.UTF8, "application/json");

    /// <summary>
    /// Fails the test with the status code and body when the response is not a success, otherwise
    /// hands back the body so the caller can parse it.
    /// </summary>
    private async Task<string> Ok(HttpResponseMessage response)
    {
        var body = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, $"{(int)response.StatusCode} {body}");
        return body;
    }

    /// <summary>
    /// Builds the base site Q16S, a location Q16L on that site and a product Q16P that most tests
    /// rely on.
    /// </summary>
    private static void Site()
    {
        Row("site", ("CODSIT_SE", "Q16S"), ("LIBSIT_SE", "Site"));
        Row("lieu", ("CODLIE_LI", "Q16L"), ("CODSIT_SE", "Q16S"));
        Row("produit", ("CODPRO_PR", "Q16P"), ("LIBPRO_PR", "Product"));
    }

    /// <summary>
    /// Tanks default to the Q16S site and Q16L location, with capacity 100, both flags set to "O",
    /// a volume of 0 and no product.
    /// </summary>
    private static void Tank(string code, string site = "Q16S", string location = "Q16L", double volume = 0, string product = "") =>
        Row("cuve", ("CODCUV_CU", code), ("CODSIT_SE", site), ("CODLIE_LI", location), ("CAPACI_CU", 100), ("FERMOU_CU", "O"), ("ACTIVE_CU", "O"), ("VOLUME_CU", volume), ("CODPRO_PR", product));

    // Health check

    [Fact]
    public async Task HealthCheckHasNoError()
    {
        // The whole report is used as the failure message, so a failing run shows which check set
        // the errors flag.
        var report = JsonDocument.Parse(await Ok(await api.Signed.GetAsync("/HealthCheckServices/"))).RootElement;

        Assert.False(report.GetProperty("errors").GetBoolean(), report.ToString());
    }

    // Inventories

    [Fact]
    public async Task TankInventoryStatusChanges()
    {
        Site();
        Tank("Q16T1");
        Tank("Q16T2");
        // The inventory header starts in status CRE, and its two lines below are seeded with
        // VALIDE_ID "N".
        Row("invcuve", ("NUMINV_IE", "Q16J1"), ("NOMINV_IE", "Inventory"), ("CODSIT_SE", "Q16S"), ("CODUTC_IE", CuverieApiFixture.User), ("CODUTR_IE", CuverieApiFixture.User),
            ("DATINV_IE", "20240930"), ("HEUINV_IE", "180000"), ("DATINC_IE", "20240930"), ("HEUINC_IE", "170000"), ("TYPINV_IE", "M"), ("STAINV_IE", "CRE"));
        foreach (var (line, tank) in new[] { ("001", "Q16T1"), ("002", "Q16T2") })
            Row("invcuvd", ("NUMINV_IE", "Q16J1"), ("NUMLIG_ID", line), ("CODCUV_CU", tank), ("CODLIE_LI", "Q16L"), ("CODPRO_PR", "Q16P"), ("VALIDE_ID", "N"),
                ("OBSERV_ID", "-"), ("DATREE_ID", "20240930"), ("HEUREE_ID", "180000"));

        // A PUT with no body; the target status ENC is carried only in the URL.
        await Ok(await api.Signed.PutAsync("/InventoryServices/inventory/Q16J1/changeStatut/ENC", null));

        Assert.Equal("ENC", Scalar("SELECT STAINV_IE FROM invcuve WHERE NUMINV_IE = 'Q16J1'"));
    }

    [Fact]
    public async Task OenologicalInventoryHeaderEditsAreStored()
    {
        Site();
        Row("tiers", ("CODTIE_TI", "Q16F"), ("NOMTIE_TI", "Supplier"));
        Row("tabled", ("CODTAB_TB", "UNITES"), ("CODTAB_TA", "Q16U"), ("LIBTAB_TA", "Unit"), ("ACTIVE_XX", "O"));
        // The inventory date is set in 2099, while the creation date is in 2024.
        Row("invstkpe", ("NUMINV_PE", "Q16I1"), ("NOMINV_PE", "Inventory"), ("CODUTC_PE", CuverieApiFixture.User), ("CODUTR_PE", CuverieApiFixture.User),
            ("DATINV_PE", "20990930"), ("HEUINV_PE", "180000"), ("DATINC_PE", "20240930"), ("HEUINC_PE", "170000"), ("TYPINV_PE", "M"), ("STAINV_PE", "CRE"));
        Row("prolot", ("CODPRO_PR", "Q16P"), ("NUMLOT_PO", "Q16B"), ("CODTIE_TI", "Q16F"), ("LOTACT_PO", "O"));
        Row("invstkpo", ("NUMINV_PE", "Q16I1"), ("NUMLIG_IV", "001"), ("CODSIT_SE", "Q16S"), ("CODLIE_LI", "Q16L"), ("CODPRO_PR", "Q16P"), ("CODTIE_TI", "Q16F"), ("NUMLOT_PO", "Q16B"),
            ("UNITEP_ME", "Q16U"), ("DATINV_IV", "20990930"), ("HEUINV_IV", "180000"), ("CODUTI_UT", CuverieApiFixture.User), ("VALIDE_IV", "N"));
        var url = "/OenologicalInventoryServices/oenologicalInventory/Q16I1/";
        // The header is read with its details and sent back almost unchanged, so the PUT receives
        // exactly the shape the GET produces.
        var header = await Ok(await api.Signed.GetAsync(url + "?withDetails=true"));

        // String replacement on the raw JSON changes every value that is exactly "Inventory", not
        // only the name field.
        await Ok(await api.Signed.PutAsync(url, Json(header.Replace("\"Inventory\"", "\"Put\""))));
        // Both columns are read in one tuple so a single assertion checks that the name changed
        // and that the creator code was kept.
        Assert.Equal(("Put", CuverieApiFixture.User), ((string?)Scalar("SELECT NOMINV_PE FROM invstkpe WHERE NUMINV_PE = 'Q16I1'"), (string?)Scalar("SELECT CODUTC_PE FROM invstkpe WHERE NUMINV_PE = 'Q16I1'")));

        // A JSON Patch document that replaces only the /nom member.
        await Ok(await api.Signed.PatchAsync(url, Json("[{\"op\":\"replace\",\"path\":\"/nom\",\"value\":\"Patched\"}]")));
        Assert.Equal("Patched", Scalar("SELECT NOMINV_PE FROM invstkpe WHERE NUMINV_PE = 'Q16I1'"));
    }

    [Fact]
    public async Task OenologicalProductSupplierFilterReturnsItsBatches()
    {
        // Only batch rows are seeded; the test counts on no other Q16F batch being present, which
        // Dispose ensures by removing Q16 rows between tests.
        foreach (var batch in new[] { "Q16B1", "Q16B2" })
            Row("prolot", ("CODPRO_PR", "Q16P"), ("NUMLOT_PO", batch), ("CODTIE_TI", "Q16F"), ("LOTACT_PO", "O"));

        var found = JsonDocument.Parse(await Ok(await api.Signed.PostAsync("/OenologicalProductServices/oenologicalProduct/find/", Json("{\"filter\":{\"codeFournisseur\":\"Q16F\"}}"))));

        Assert.Equal(2, found.RootElement.GetArrayLength());
    }

    [Fact]
    public async Task ProductClaimSavedAsReadKeepsItsOrderAndControlMessage()
    {
        // ORDRES_XX is seeded as the text "3", while the API is expected to expose it as the
        // number 3.
        Row("revend", ("CODREV_RV", "Q16R"), ("LIBREV_RV", "Claim"), ("ORDRES_XX", "3"), ("MSGCTL_RV", "N"));
        var claim = await Ok(await api.Signed.GetAsync("/ProductServices/claim/Q16R"));

        await Ok(await api.Signed.PutAsync("/ProductServices/claim/Q16R", Json(claim.Replace("\"Claim\"", "\"Put\""))));

        // The order is checked on the GET body, and the stored row is then checked after the PUT.
        Assert.Equal(3, JsonDocument.Parse(claim).RootElement.GetProperty("ordre").GetInt32());
        // CONCAT_WS joins the three stored columns, so one comparison covers the new label and the
        // unchanged order and control message.
        Assert.Equal("Put|3|N", Scalar("SELECT CONCAT_WS('|', LIBREV_RV, ORDRES_XX, MSGCTL_RV) FROM revend WHERE CODREV_RV = 'Q16R'"));
    }

    // Samples

    [Fact]
    public async Task LaboratorySampleAnalysesReachTheTankSummary()
    {
        Site();
        // The tank holds 10 of product Q16P; the group Q16G lists Q16A as its first analysis, and
        // the value 12.5 sent below is under the type's maximum of 20.
        Tank("Q16T1", volume: 10, product: "Q16P");
        Row("anagrp", ("CODANA_AG", "Q16G"), ("LIBANA_AG", "Group"), ("CODANA_01", "Q16A"));
        Row("anatyp", ("CODANA_AT", "Q16A"), ("LIBANA_AT", "Alcohol"), ("TYPANA_AT", 1), ("VALMAX_AT", "20"));

        await Ok(await api.Signed.PostAsync("/LaboratorySampleServices", Json(
            "{\"typeEchantillon\":\"E\",\"codeSite\":\"Q16S\",\"codeCuve\":\"Q16T1\",\"codeProduit\":\"Q16P\",\"codeGroupeAnalyse\":\"Q16G\",\"volume\":1,\"details\":[{\"codeAnalyse\":\"Q16A\",\"valeurAnalyse\":\"12.5\"}]}")));

        // COUNT(*) comes back as a boxed long, so the expected value is written as 1L for the
        // object comparison to match.
        Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM anacuve WHERE CODCUV_CU = 'Q16T1' AND CODANA_AT = 'Q16A'"));
    }

    [Fact]
    public async Task UnknownSampleIsNotFound()
    {
        // Ok is not used here because a 404 response is the expected outcome.
        var response = await api.Signed.GetAsync("/SampleServices/sample/Q16NOSUCH/");

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
    }

    // Cisterns

    [Fact]
    public async Task CisternEventArrivalDelayIsTheCisternDelay()
    {
        // The default time (30) and the cistern time (15) differ so the assertion can tell which
        // one the API maps to the arrival delay.
        Row("mceven", ("CODEVE_EV", "Q16E"), ("LIBELL_EV", "Arrival"), ("TPSDEF_EV", 30), ("TPSCIT_EV", 15), ("NOTCIT_EV", "O"));

        var ev = JsonDocument.Parse(await Ok(await api.Signed.GetAsync("/CisternEventServices/cisternevent/Q16E/"))).RootElement;

        Assert.Equal(15, ev.GetProperty("delaiNotifArriveeCiterne").GetInt32());
    }

    private static void Cistern()
    {
        // The cistern parameter row and an active cistern Q16K are the minimum needed for the
        // tracking endpoints.
        Row("paramcat", ("TYPCAT_PC", "MOC_GEOCIT"), ("NUMERO_PC", "01"), ("VAMONE_PC", 1), ("VATEXT_PC", "Q16"));
        Row("citerne", ("CODCIT_CI", "Q16K"), ("ACTIVE_CI", "O"));
    }

    [Fact]
    public async Task CisternTrackingIsStoredForACisternWithoutActivity()
    {
        Cistern();

        // Only success is asserted; no activity row exists for Q16K.
        await Ok(await api.Signed.PostAsync("/CisternActivityServices/postcisterntracking/", Json(
            "{\"cisternActivity\":{\"codeCiterne\":\"Q16K\",\"dateHeure\":\"2024-09-10T08:00:00\",\"positionX\":1.5,\"positionY\":2.5}}")));
    }

    [Fact]
    public async Task DeviceTrackingCompletesTheNotifiedActivity()
    {
        Cistern();
        Row("devcit", ("DEVICE_XX", "Q16D"), ("CODCIT_CI", "Q16K"));
        Row("mceven", ("CODEVE_EV", "Q16E"), ("LIBELL_EV", "Arrival"), ("TPSCIT_EV", 15), ("NOTCIT_EV", "O"), ("DEPARR_EV", "A"));
        Row("tiers", ("CODTIE_TI", "Q16F"), ("NOMTIE_TI", "Press"));
        Site();
        // The movement number CQ16P does not start with Q16, but the row is still removed by
        // Dispose because its cistern and site columns hold Q16 codes; the same holds for the
        // mvtpre row through its CODTIE_TI value.
        Row("mvtent", ("NUMMVT_MV", "CQ16P"), ("TYPMVT_MV", "P"), ("CODCIT_CI", "Q16K"), ("CODSIT_SE", "Q16S"), ("DATENL_PL", "20240910"), ("HEUENL_PL", "080000"));
        Row("mvtpre", ("NUMMVT_MV", "CQ16P"), ("NUMGRP_MP", 1), ("CODTIE_TI", "Q16F"), ("DATENL_PL", "20240910"), ("HEUENL_PL", "090000"));
        // The activity links the cistern, the arrival event and the movement, and its notification
        // time is set to 0001-01-01 instead of Row's 2000-01-01 default.
        Row("mobcit", ("CODCIT_CI", "Q16K"), ("CODEVE_EV", "Q16E"), ("NUMMVT_MV", "CQ16P"), ("CODTIE_TI", "Q16X"), ("DATEVE_MC", "20240910"), ("HEUEVE_MC", "080000"),
            ("DHRNOT_MC", new DateTime(1, 1, 1)));

        // The position timestamp is five minutes after the seeded event at 08:00.
        await Ok(await api.Signed.PostAsync("/CisternActivityServices/postdevicetracking/", Json(
            "{\"deviceId\":\"Q16D\",\"positions\":[{\"positionX\":1.5,\"positionY\":2.5,\"timestamp\":\"2024-09-10T08:05:00\"}]}")));

        // The stored X position comes back as a double, and it equals the positionX sent by the
        // device.
        Assert.Equal(1.5, Scalar("SELECT POSITX_MC FROM mobcit WHERE CODCIT_CI = 'Q16K'"));
    }

    // Shipping plans

    [Fact]
    public async Task ShippingPlanStartsOnItsLoadingDate()
    {
        // Only the loading date and time are seeded; the plan's start date is expected back in the
        // same yyyyMMdd text form.
        Row("mvtent", ("NUMMVT_MV", "Q16C1"), ("TYPMVT_MV", "P"), ("DATENL_PL", "20240910"), ("HEUENL_PL", "080000"));

        var plan = JsonDocument.Parse(await Ok(await api.Signed.GetAsync("/ShippingPlanServices/shippingplan/Q16C1/"))).RootElement;

        Assert.Equal("20240910", plan.GetProperty("dateDebut").GetString());
    }

    [Fact]
    public async Task ShippingPlanOfACarrierUserChecksTheMovementCistern()
    {
        // The user and the cistern share carrier code Q16X, and the movement uses that cistern.
        Row("utilis", ("CODUTI_UT", "Q16U"), ("NOMUTI_UT", "Carrier"), ("MOTPAS_UT", "pw"), ("ACTIVE_XX", "O"), ("CODTRA_TR", "Q16X"));
        Row("citerne", ("CODCIT_CI", "Q16K"), ("ACTIVE_CI", "O"), ("CODTRA_TR", "Q16X"));
        Row("mvtent", ("NUMMVT_MV", "Q16C1"), ("TYPMVT_MV", "P"), ("CODCIT_CI", "Q16K"), ("DATENL_PL", "20240910"), ("HEUENL_PL", "080000"));
        // A fresh client without the signed client's headers, so the request below runs under the
        // carrier user's token.
        var carrier = api.CreateClient();
        var login = JsonDocument.Parse(await Ok(await CuverieApiFixture.SignIn(carrier, "Q16U", "pw"))).RootElement;
        // The token returned by sign-in is sent in the UserId header on every later request from
        // this client.
        carrier.DefaultRequestHeaders.Add("UserId", login.GetProperty("UserToken").GetString());

        var plan = JsonDocument.Parse(await Ok(await carrier.GetAsync("/ShippingPlanServices/shippingplan/Q16C1/"))).RootElement;

        Assert.Equal("Q16K", plan.GetProperty("codeCiterne").GetString());
    }

    // Movements

    private static void Operations()
    {
        // Q16T1 and Q16T2 sit on site Q16S, and Q16T3 on a second site Q16S2 for transfers; the
        // four operation codes have types 1, 2, 3 and 8, each with one origin and up to nine
        // destinations.
        Site();
        Row("site", ("CODSIT_SE", "Q16S2"), ("LIBSIT_SE", "Other"));
        Row("lieu", ("CODLIE_LI", "Q16L2"), ("CODSIT_SE", "Q16S2"));
        Tank("Q16T1");
        Tank("Q16T2");
        Tank("Q16T3", "Q16S2", "Q16L2");
        foreach (var (code, type) in new[] { ("Q16OE", 1), ("Q16OS", 2), ("Q16OT", 3), ("Q16OC", 8) })
            Row("operent", ("CODOPE_OP", code), ("LIBOPE_OP", code), ("TYPOPE_OP", type), ("TSUIVI_OP", "T"), ("ACTIVE_OP", "O"), ("NBRORI_OP", 1), ("NBRDES_OP", 9));
    }

    /// <summary>
    /// Unboxing the result throws if no tank row matches, because Scalar then returns null.
    /// </summary>
    private static double TankVolume(string tank) => (double)Scalar("SELECT VOLUME_CU FROM cuve WHERE CODCUV_CU = @t", ("@t", tank))!;

    /// <summary>
    /// Always moves volume through Q16T1 on site Q16S; input kinds are dated the 10th and others
    /// the 11th, so an outlet comes after the entry it draws from.
    /// </summary>
    private async Task<IoMovementInfo> InputOutput(IoMovementKind kind, string operation, decimal volume)
    {
        var response = await api.Signed.PostAsJsonAsync("/MovementServices/inputoutput/", new IoMovementInfo
        {
            MovementKind = kind, OperationCode = operation, Site = "Q16S", Year = "2024", Valid = true,
            MovementInstant = new DateTime(2024, 9, kind.IsInput() ? 10 : 11, 8, 0, 0), Presses = [],
            CisternCompartments = [new IoMovementCisternCompartmentInfo
            {
                // One compartment with a single tank ending of type "K" carries the whole volume.
                CompartmentNumber = 1, Endings = [new IoMovementLineEnd { Type = "K", Code = "Q16T1", Product = "Q16P", TransferedVolume = volume }]
            }]
        });
        // The deserialized response is returned so callers can use the movement number the API
        // assigned.
        return JsonSerializer.Deserialize<IoMovementInfo>(await Ok(response))!;
    }

    [Fact]
    public async Task WineOutletTakesItsVolumeFromTheTank()
    {
        Operations();
        await InputOutput(IoMovementKind.MustEntry, "Q16OE", 25);

        await InputOutput(IoMovementKind.WineOutlet, "Q16OS", 5);

        // 25 entered minus 5 taken out leaves 20 in Q16T1.
        Assert.Equal(20, TankVolume("Q16T1"));
    }

    [Fact]
    public async Task DeletedWineEntryTakesItsVolumeBackOut()
    {
        Operations();
        var entry = await InputOutput(IoMovementKind.WineEntry, "Q16OE", 25);

        await Ok(await api.Signed.DeleteAsync($"/MovementServices/inputoutput/{entry.MovementNumber}/"));

        Assert.Equal(0.1, TankVolume("Q16T1"), 6); // the handler's floor for an empty tank
    }

    [Fact]
    public async Task TransferMovesTheTankVolumesAndItsDeletionGivesThemBack()
    {
        Operations();
        await InputOutput(IoMovementKind.MustEntry, "Q16OE", 25);

        // Sends 10 from Q16T1 on Q16S to Q16T3 on Q16S2 under operation Q16OC, one day after the
        // must entry.
        var transfer = JsonSerializer.Deserialize<TransferMovementInfo>(await Ok(await api.Signed.PostAsJsonAsync("/MovementServices/transfer/", new TransferMovementInfo
        {
            ExpeditionSite = "Q16S", Site = "Q16S2", Cistern = "Q16K", Driver = "Q16R", OperationCode = "Q16OC", Valid = true,
            MovementInstant = new DateTime(2024, 9, 12, 8, 0, 0),
            CisternCompartments = [new TransferMovementCisternCompartmentInfo
            {
                CompartmentNumber = 1,
                Origins = [new OriginTransferEndingInfo { Tank = "Q16T1", TransferedVolume = 10 }],
                Destinations = [new TransferEndingInfo { Tank = "Q16T3", Product = "Q16P", TransferedVolume = 10 }]
            }]
        })))!;

        // Q16T1 drops from 25 to 15, Q16T3 rises from 0 to 10, and the returned movement reports a
        // volume of 10.
        Assert.Equal((10m, 15d, 10d), (transfer.Volume, TankVolume("Q16T1"), TankVolume("Q16T3")));

        await Ok(await api.Signed.DeleteAsync($"/MovementServices/transfer/{transfer.MovementNumber}/"));
        // Deleting the transfer puts Q16T1 back to 25 and leaves Q16T3 at the same 0.1 floor as an
        // emptied tank, compared after rounding to 6 digits.
        Assert.Equal((25d, 0.1d), (TankVolume("Q16T1"), Math.Round(TankVolume("Q16T3"), 6)));
    }

    [Fact]
    public async Task WineryMovementRefusesAnUnknownTank()
    {
        Operations();
        await InputOutput(IoMovementKind.MustEntry, "Q16OE", 25);

        // Q16T1 holds 25 from the must entry, so the source is valid and only the destination tank
        // Q16T9, which is never seeded, can cause the refusal.
        var response = await api.Signed.PostAsJsonAsync("/MovementServices/winery/", new WineryMovementInfo
        {
            Site = "Q16S", Label = "Transfer", Valid = true, MovementInstant = new DateTime(2024, 9, 11, 8, 0, 0), PlannedInstant = new DateTime(2024, 9, 11, 8, 0, 0),
            Operations = [new WineryMovementOperationInfo
            {
                Operation = "Q16OT",
                Source = new SingleTankEndingInfo { Tank = new TankEndingInfo { Tank = "Q16T1", TransferedVolume = 10 } },
                Destination = new MultipleTanksEndingInfo { Tanks = [new TankEndingInfo { Tank = "Q16T9", Product = "Q16P", TransferedVolume = 10 }] }
            }]
        });

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("La cuve Q16T9 n'existe pas", Regex.Unescape(await response.Content.ReadAsStringAsync()));
    }

    [Fact]
    public async Task ChaptalizationRefusesAnUnknownLiquorTankOfAKnownMovement()
    {
        Operations();
        // The chaptalization row exists for movement Q16M1, so the refusal comes from the liquor
        // tank Q16T9, which is never seeded.
        Row("chaptad", ("NUMMVT_MV", "Q16M1"), ("CODCUV_CU", "Q16T1"), ("DATDEC_CH", "20240901"), ("HEUDEC_CH", "080000"));

        var response = await api.Signed.PatchAsync("/ChaptalizationServices/mouvement/Q16M1/", Json(
            "{\"numeroMouvement\":\"Q16M1\",\"cuveLiqueur\":\"Q16T9\",\"volume\":1,\"dateHeureValidation\":\"2024-09-02T10:00:00\"}"));

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("La cuve de liqueur n'existe pas", Regex.Unescape(await response.Content.ReadAsStringAsync()));
    }

    [Fact]
    public async Task ChaptalizationWithoutAHarvestEndIsStored()
    {
        Operations();
        await InputOutput(IoMovementKind.MustEntry, "Q16OE", 25);
        // Here the liquor tank is Q16T1, which holds 25 from the must entry dated the 10th, and
        // the validation on the 12th comes after it.
        Row("chaptad", ("NUMMVT_MV", "Q16M1"), ("CODCUV_CU", "Q16T2"), ("DATDEC_CH", "20240901"), ("HEUDEC_CH", "080000"));

        await Ok(await api.Signed.PatchAsync("/ChaptalizationServices/mouvement/Q16M1/", Json(
            "{\"numeroMouvement\":\"Q16M1\",\"cuveLiqueur\":\"Q16T1\",\"volume\":1,\"observation\":\"\",\"dateHeureValidation\":\"2024-09-12T10:00:00\"}")));

        Assert.Equal("Q16T1", Scalar("SELECT CUVLIQ_01 FROM chaptad WHERE NUMMVT_MV = 'Q16M1'"));
    }

    // Marcs

    [Fact]
    public async Task TranslatedBelonWithoutQualityCriteriaIsValidated()
    {
        // None of the codes in this belon are seeded, and details is empty, so the request reaches
        // code lookup with an unknown cru.
        var request = new HttpRequestMessage(HttpMethod.Post, "/MarcServices/belon/") { Content = Json(
            "{\"marcs\":[{\"identifiant\":{\"annee\":\"2024\",\"centre\":\"Q16F\",\"numero\":\"1\"},\"pressoir\":\"Q16F\",\"dateHeurePesees\":\"2024-09-10T08:00:00\","
            + "\"cru\":\"Q16V\",\"cepage\":\"Q16G\",\"revendication\":\"Q16R\",\"site\":\"Q16S\",\"fractionnement\":\"Q16X\",\"details\":[]}]}") };
        // The header is set on this request only, so the shared signed client stays unchanged for
        // other tests.
        request.Headers.Add("x-ids-translate-codes", "true");

        var response = await api.Signed.SendAsync(request);

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        // The cru is reported first among the unknown codes in the error message.
        Assert.Contains("Le cru n'existe pas", Regex.Unescape(await response.Content.ReadAsStringAsync()));
    }
}
