/*
 * Starts the web host in memory through WebApplicationFactory and keeps a client signed in as a
 * test user. The tests check that each controller answers that client with success. They also
 * check the status codes and messages for sign-in, sign-out, calls without a login, unknown keys,
 * bad input and patches of read-only properties. The fixture writes the user row straight into the
 * database before signing in, and the signed client sends the returned token in a UserId header on
 * every request. Tests that need an anonymous or separate session build their own clients from the
 * same factory.
 */
using System.Net;
using System.Net.Http.Json;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Id.Tests.Infrastructure;
using Microsoft.AspNetCore.Mvc.Testing;
using MySqlConnector;
using Xunit;

namespace Id.Tests.CuverieApi;

/// <summary>
/// Runs the real Cuverie host (Program, Startup, App.config copied as testhost.dll.config) against
/// the local cuverie database, with one signed-in user.
/// </summary>
public class CuverieApiFixture : WebApplicationFactory<Id.Cuverie.WebApi.Net.Program>
{
    /// <summary>
    /// The sign-in tests reuse these through the fixture, so this password must match the hash the
    /// constructor stores.
    /// </summary>
    public const string User = "H10API";
    public const string Password = "s3cret";

    /// <summary>
    /// Shared by every test in the classes that use this fixture; tests that sign out or must stay
    /// anonymous call CreateClient instead, so this session stays valid.
    /// </summary>
    public HttpClient Signed { get; }

    public CuverieApiFixture()
    {
        // METHOD_XX "HS6": the password is kept as the base64 of its SHA-512.
        var hash = Convert.ToBase64String(SHA512.HashData(Encoding.ASCII.GetBytes(Password)));
        using (var cn = new MySqlConnection(Db.ConnectionString("cuverie")))
        {
            cn.Open();
            // Deletes and reinserts the user in one command, so a row left by an earlier run is
            // replaced; only the hash is stored, never the plain password.
            using var cmd = new MySqlCommand("DELETE FROM utilis WHERE CODUTI_UT = @u; INSERT INTO utilis (CODUTI_UT, NOMUTI_UT, NOMTRI_UT, METHOD_XX, MOTPAS_UT, NIVEAU_UT, ACTIVE_XX) VALUES (@u, 'Api test', 'API', 'HS6', @p, 0, 'O')", cn);
            cmd.Parameters.AddWithValue("@u", User);
            cmd.Parameters.AddWithValue("@p", hash);
            cmd.ExecuteNonQuery();
        }

        Signed = CreateClient();
        // A constructor cannot await, so it blocks on Result; the assert makes a failed sign-in
        // stop the fixture and every test that uses it.
        var login = SignIn(Signed, User, Password).Result;
        Assert.Equal(HttpStatusCode.OK, login.StatusCode);
        var token = JsonDocument.Parse(login.Content.ReadAsStringAsync().Result).RootElement;
        // The token from the sign-in body goes into a default header, so every later request on
        // Signed is sent as this user.
        Signed.DefaultRequestHeaders.Add("UserId", token.GetProperty("UserToken").GetString());
    }

    /// <summary>
    /// The anonymous object sends JSON properties named user and pass.
    /// </summary>
    public static Task<HttpResponseMessage> SignIn(HttpClient client, string user, string pass) =>
        client.PostAsJsonAsync("/UserConnectionServices/signin/", new { user, pass });
}

/// <summary>
/// The host keeps its Autofac container and login store in statics, so it runs apart from the other
/// test classes.
/// </summary>
[CollectionDefinition(nameof(CuverieApiTests), DisableParallelization = true)]
public class CuverieApiCollection;

[Collection(nameof(CuverieApiTests))]
public class CuverieApiTests(CuverieApiFixture api) : IClassFixture<CuverieApiFixture>
{
    [Theory]
    [InlineData("GET", "/ActiveIngredientServices/activeingredient/", null)]
    [InlineData("GET", "/ColorGrapeServices/colorgrape/", null)]
    [InlineData("GET", "/ColorProductServices/colorproduct/", null)]
    [InlineData("GET", "/CarrierServices/carrier/", null)]
    [InlineData("GET", "/CisternActivityServices/cisternactivity/P1/", null)]
    [InlineData("GET", "/CisternEventServices/cisternevent/", null)]
    [InlineData("GET", "/CisternServices/cistern/", null)]
    [InlineData("POST", "/ClassicCompositionServices/find/", "{}")]
    [InlineData("POST", "/OenoCompositionServices/find/", "{}")]
    [InlineData("GET", "/TenantServices", null)]
    [InlineData("GET", "/UserConnectionServices/isconnected/", null)]
    [InlineData("GET", "/DriverServices/driver/", null)]
    [InlineData("GET", "/HealthCheckServices", null)]
    [InlineData("POST", "/InventoryServices/inventory/detail/find/", "{}")]
    [InlineData("GET", "/InventoryServices/inventory/", null)]
    [InlineData("GET", "/CourrierPressoirServices/document/X/2024", null)]
    [InlineData("POST", "/FermentationMonitoringServices/find", "{}")]
    [InlineData("POST", "/ServerMaintenanceServices/clearcaches/", null)]
    [InlineData("DELETE", "/MarcServices/belon/", "[]")]
    [InlineData("GET", "/SplitTypeServices", null)]
    [InlineData("GET", "/SplittingServices", null)]
    [InlineData("POST", "/MovementServices/inputoutput/find/", "{}")]
    [InlineData("POST", "/MouvementServices/mouvement/find/", "{}")]
    [InlineData("GET", "/OperationGroupServices", null)]
    [InlineData("GET", "/OperationServices", null)]
    [InlineData("POST", "/MovementServices/transfer/find/", "{}")]
    [InlineData("POST", "/MovementServices/winery/find/", "{}")]
    [InlineData("GET", "/OenologicalInventoryServices/oenologicalInventory/", null)]
    [InlineData("POST", "/OenologicalInventoryServices/oenologicalInventory/detail/find/", "{\"filter\":{}}")]
    [InlineData("GET", "/OenologicalProductServices/oenologicalProduct/", null)]
    [InlineData("GET", "/IngredientServices/ingredient/", null)]
    [InlineData("GET", "/ProductServices/claim", null)]
    [InlineData("GET", "/ProductServices/Family", null)]
    [InlineData("GET", "/ProductServices/GreatFamily", null)]
    [InlineData("GET", "/ProductServices/product/", null)]
    [InlineData("GET", "/LaboratorySampleServices", null)]
    [InlineData("GET", "/SampleGroupServices/samplegroup/", null)]
    [InlineData("GET", "/SampleServices/sample/", null)]
    [InlineData("GET", "/SampleTypeServices/sampletype/", null)]
    [InlineData("GET", "/UserServices", null)]
    [InlineData("GET", "/ShippingPlanServices/shippingplan/", null)]
    [InlineData("GET", "/LocationServices/location/", null)]
    [InlineData("GET", "/SiteServices/site/", null)]
    [InlineData("GET", "/ThirdServices/tiers/", null)]
    [InlineData("POST", "/WineTankServices/winetank/find/", "{\"filter\":{\"site\":\"NOSITE\"}}")]
    [InlineData("GET", "/QualityCriterionServices", null)]
    [InlineData("GET", "/VineyardFamilyServices/vineyardfamily/", null)]
    [InlineData("GET", "/VineyardServices/vineyard/", null)]
    [InlineData("POST", "/CommitmentServices/total/compute/", "{}")]
    [InlineData("POST", "/MemoServices/send_memo/", "{\"memo\":{\"memoType\":\"C\",\"memoComment\":\"api test\",\"dateDone\":\"20240901\",\"timeDone\":\"1000\"}}")]
    [InlineData("GET", "/ParameterServices/general/", null)]
    public async Task EachControllerAnswersASignedInUser(string method, string url, string? body)
    {
        // Builds the request from the verb string, so one theory covers the GET, POST and DELETE
        // rows; a JSON body is attached only when the row supplies one.
        var request = new HttpRequestMessage(new HttpMethod(method), url);
        if (body != null)
            request.Content = new StringContent(body, Encoding.UTF8, "application/json");

        var response = await api.Signed.SendAsync(request);

        // The failure message carries the verb, URL, status and body, so a failing row shows which
        // controller failed and why.
        Assert.True(response.IsSuccessStatusCode, $"{method} {url}: {(int)response.StatusCode} {await response.Content.ReadAsStringAsync()}");
    }

    [Fact]
    public async Task ChaptalizationRefusesUnknownLiquorTank()
    {
        // The body names a liquor tank the test assumes does not exist; the host is expected to
        // answer 400 with a message about that tank.
        var response = await api.Signed.PatchAsync("/ChaptalizationServices/mouvement/X1/", new StringContent(
            "{\"numeroMouvement\":\"X1\",\"cuveLiqueur\":\"NOTANK\",\"volume\":1,\"dateHeureValidation\":\"2024-09-01T10:00:00\"}", Encoding.UTF8, "application/json"));

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("La cuve de liqueur n", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task HealthAnswersOnLocalhost()
    {
        // Uses an unsigned client: the health endpoint is expected to answer without the UserId
        // header.
        var response = await api.CreateClient().GetAsync("/health");

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
    }

    [Fact]
    public async Task WrongPasswordIsRefused()
    {
        // Uses a fresh client, so the failed sign-in cannot touch the session on Signed.
        var response = await CuverieApiFixture.SignIn(api.CreateClient(), CuverieApiFixture.User, "wrong");

        Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
    }

    [Fact]
    public async Task CallWithoutLoginIsRefused()
    {
        var response = await api.CreateClient().GetAsync("/WineTankServices/winetank/");

        // Without the UserId header the host is expected to answer 405, not 401.
        Assert.Equal(HttpStatusCode.MethodNotAllowed, response.StatusCode);
    }

    [Fact]
    public async Task UnknownKeyIsNotFound()
    {
        var response = await api.Signed.GetAsync("/CarrierServices/carrier/NOSUCH/");

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
    }

    [Fact]
    public async Task SignInWithoutPasswordIsABadRequest()
    {
        // The body has no pass property at all, so 400 is expected rather than the 401 a wrong
        // password gets.
        var response = await api.CreateClient().PostAsJsonAsync("/UserConnectionServices/signin/", new { user = CuverieApiFixture.User });

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
    }

    [Fact]
    public async Task CisternDayChangeWithAWrongDriverPasswordIsForbidden()
    {
        using (var cn = new MySqlConnection(Db.ConnectionString("cuverie")))
        {
            cn.Open();
            // Replaces the MOC_POICHA parameter with a value set by the test, so the password sent
            // below differs from it whatever the row held before.
            using var cmd = new MySqlCommand("DELETE FROM paramcat WHERE TYPCAT_PC = 'MOC_POICHA'; INSERT INTO paramcat (TYPCAT_PC, NUMERO_PC, VAMONE_PC, VATEXT_PC) VALUES ('MOC_POICHA', '01', 1, 'pw')", cn);
            cmd.ExecuteNonQuery();
        }

        var response = await api.Signed.PutAsJsonAsync("/CisternActivityServices/cisterndayWithPassword/", new { password = "bad" });

        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
        Assert.Contains("Mot de passe incorrect", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task SignOutEndsTheSession()
    {
        var client = api.CreateClient();
        // Signs in on its own client, so signing out ends only that session and leaves the shared
        // Signed client usable.
        var login = JsonDocument.Parse(await (await CuverieApiFixture.SignIn(client, CuverieApiFixture.User, CuverieApiFixture.Password)).Content.ReadAsStringAsync());
        client.DefaultRequestHeaders.Add("UserId", login.RootElement.GetProperty("UserToken").GetString());

        await client.GetAsync("/UserConnectionServices/signout/");

        // After sign-out, isconnected is expected to return the literal text false.
        Assert.Equal("false", await client.GetStringAsync("/UserConnectionServices/isconnected/"));
    }

    [Fact]
    public async Task PatchOfAReadOnlyPropertyIsABadRequest()
    {
        const string number = "T3PATCH1";
        // Recreates an inventory header and one line under this number, with the test user as
        // creator; the named parameters are passed as tuples.
        await Db.Scalar("cuverie", "DELETE FROM invstkpe WHERE NUMINV_PE = @n; DELETE FROM invstkpo WHERE NUMINV_PE = @n; "
            + "INSERT INTO invstkpe (NUMINV_PE, NOMINV_PE, DATINV_PE, HEUINV_PE, TYPINV_PE, CODUTC_PE, CODUTR_PE, STAINV_PE, DATINC_PE, HEUINC_PE) VALUES (@n, 'Api test', '20240901', '1000', 'M', @u, @u, 'CRE', '20240901', '0900'); "
            + "INSERT INTO invstkpo (NUMINV_PE, NUMLIG_IV, DATINV_IV, HEUINV_IV, QTINVE_IV, QTPHYS_IV, VALIDE_IV) VALUES (@n, '1', '20240901', '1000', 1, 1, 'N')",
            ("@n", number), ("@u", CuverieApiFixture.User));

        // A JSON Patch replace on createur, which the host is expected to refuse with 400 and a
        // message naming that property.
        var response = await api.Signed.PatchAsync($"/OenologicalInventoryServices/oenologicalInventory/{number}/", new StringContent(
            "[{\"op\":\"replace\",\"path\":\"/createur\",\"value\":\"OTHER\"}]", Encoding.UTF8, "application/json"));

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains("createur ne peut pas", await response.Content.ReadAsStringAsync());
    }
}
