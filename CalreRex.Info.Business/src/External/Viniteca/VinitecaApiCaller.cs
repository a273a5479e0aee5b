/*
 * Calls the Viniteca web API for one configured user, logging in lazily and attaching that session
 * to each request. DoCall makes sure a login exists, then runs the request through two nested
 * retry policies: an outer one that logs in again and retries once on 401, and an inner shared one
 * for network failures and timeouts. Login picks one of two login flows from the connection type
 * and stores the result in the login field, which CompleteHeaders reads on each attempt. It then
 * fires the AfterLogin callback. Each call builds its own HttpClient and disposes it when done.
 */
using CalreRex.Info.Business.Parameters;
using Id.Common.Serialization;
using Id.Service.Caller;
using Id.Service.WebApiCore.Tools;
using NLog;
using Polly;
using Polly.Contrib.WaitAndRetry;
using Polly.Retry;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.External.Viniteca;

public class VinitecaApiCaller : AbstractApiCaller<VinitecaParameters>
{
    private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Null properties are left out when writing. These options go to the base caller through the
    /// constructor and are also used for login deserialization and the context entities header.
    /// </summary>
    public static readonly JsonSerializerOptions DefaultJsonSettings = new()
    {
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        TypeInfoResolver = CustomTypeInfoResolver.Default
    };

    /// <summary>
    /// Retries a request that throws HttpRequestException or returns 408 or 504, up to 3 times
    /// after the first try. The delays use decorrelated jitter with a median first delay of 1
    /// second. The policy is static, so all instances share it, and other error statuses such as
    /// 401 or 500 pass through without a retry.
    /// </summary>
    private static readonly AsyncRetryPolicy<RestResponse> VinitecaRetryPolicy =
        Policy
            .Handle<HttpRequestException>()
            .OrResult<RestResponse>(x => x.StatusCode is HttpStatusCode.RequestTimeout or HttpStatusCode.GatewayTimeout)
            .WaitAndRetryAsync(Backoff.DecorrelatedJitterBackoffV2(TimeSpan.FromSeconds(1), 3));

    /// <summary>
    /// Session from the last successful login, holding the token, groups, group group and campaign.
    /// It is null until the first call logs in.
    /// </summary>
    [JsonPropertyName("login")] private LoginResponse login;

    /// <summary>
    /// Runs after each login that produced a response, including a login repeated because of a 401.
    /// </summary>
    [JsonIgnore]
    public Action AfterLogin { get; set; }

    public VinitecaApiCaller() : base(DefaultJsonSettings)
    {
    }

    protected override async Task<RestResponse> DoCall(BasicRequest request, HttpMethod method,
        CancellationToken cancellationToken = default)
    {
        // Built on every call. On a 401 it calls Login and retries once, so a second 401 is
        // returned as it is.
        var unauthorizedRetryPolicy =
            Policy.HandleResult<RestResponse>(x => x.StatusCode == HttpStatusCode.Unauthorized)
                .RetryAsync(1, async (exception, retryCount) => { await Login(); });

        // Gives CompleteHeaders a session to read on the first attempt.
        if (login == null)
        {
            await Login();
        }

        using var client = CreateClient();

        // The 401 policy wraps the transient one, so each of its two attempts can itself be
        // retried 3 times, which allows at most 8 sends.
        var response =
            await Policy.WrapAsync(unauthorizedRetryPolicy, GetRetryPolicy()).ExecuteAsync(async () =>
            {
                // Runs inside the policy so that an attempt made after a re-login reads the
                // refreshed login fields.
                CompleteHeaders(request);
                var baseRequest = CreateRequest(request, method);
                return await LogAndExecute(client, baseRequest);
            });

        // Error statuses are logged, but the response is still returned and the caller decides
        // what to do with it.
        if ((int)response.StatusCode >= 400)
        {
            Logger.Error("{TraceIdentifier} API call {Service} returns {HttpStatus}",
                HttpHelper.HttpContext?.TraceIdentifier, request.Service, response.StatusCode);
            if (response.Content != null)
            {
                Logger.Error("{TraceIdentifier} API call result content: {Content}",
                    HttpHelper.HttpContext?.TraceIdentifier, response.Content);
            }
        }

        return response;
    }

    private async Task Login()
    {
        login = await DoLogin();
        if (login != null && AfterLogin != null)
        {
            AfterLogin();
        }
    }

    private async Task<LoginResponse> DoLogin()
    {
        // Login puts the configured user name in the path and adds credentials from
        // AddSecurityHeaders. Internal sends the user name in two headers and no password. Any
        // other value throws before a request is sent.
        var loginResponse = Parameters.ConnectionType switch
        {
            VinitecaConnectionType.Login => await DoVinitecaLogin(),
            VinitecaConnectionType.Internal => await DoInternalLogin(),
            _ => throw new NotSupportedException("Unknown viniteca connection type " +
                                                 Parameters.ConnectionType.ToString())
        };

        // An empty group list is replaced by the group group, so GroupGroup "G1" with Groups []
        // becomes ["G1"]. A null list stays null because null?.Count == 0 is false, and a
        // non-empty list is kept.
        if (!string.IsNullOrEmpty(loginResponse.GroupGroup))
        {
            if (loginResponse.Groups?.Count == 0)
            {
                loginResponse.Groups = new List<string> { loginResponse.GroupGroup };
            }
        }

        return loginResponse;
    }

    private async Task<LoginResponse> DoVinitecaLogin()
    {
        using var client = CreateClient();

        var request = new VinitecaRequest("LoginViniteca/" + Parameters.UserName);
        request.AddHeader(VinitecaHeaders.AuthKey, Parameters.ApiKey, false);
        request.AddHeader(VinitecaHeaders.AuthVersion, Parameters.ApiVersion, false);
        request.AddHeader("Content-Type", "application/json; charset=utf-8", false);
        // The request message is rebuilt on each attempt, since a sent message cannot be sent again.
        var response = await GetRetryPolicy().ExecuteAsync(async () =>
        {
            var baseRequest = CreateRequest(request, HttpMethod.Get);
            // Security headers go on the freshly built message rather than the reusable request,
            // so each attempt carries them once and reads the password from the store again.
            AddSecurityHeaders(baseRequest);
            return await LogAndExecute(client, baseRequest);
        });

        // Only 200 counts as success. Any other status, including other 2xx codes, ends in
        // VinitecaException after the error logging below.
        if (response != null && response.StatusCode == HttpStatusCode.OK)
        {
            var vinitecaReader = new VinitecaResponseReader();
            return JsonSerializer.Deserialize<LoginResponse>(response.Content, DefaultJsonSettings);
        }

        if ((int)response.StatusCode >= 400)
        {
            Logger.Error("{TraceIdentifier} API call {Service} returns {HttpStatus}",
                HttpHelper.HttpContext?.TraceIdentifier, request.Service, response.StatusCode);
            if (response.Content != null)
            {
                Logger.Error("{TraceIdentifier} API call result content: {Content}",
                    HttpHelper.HttpContext?.TraceIdentifier, response.Content);
            }
        }

        throw new VinitecaException("Failed to login");
    }

    private async Task<LoginResponse> DoInternalLogin()
    {
        using var client = CreateClient();

        var request = new VinitecaRequest("InternalLoginViniteca/");
        request.AddHeader(VinitecaHeaders.AuthKey, Parameters.ApiKey, false);
        request.AddHeader(VinitecaHeaders.AuthVersion, Parameters.ApiVersion, false);
        // The same user name goes into both login headers, and this flow sends no password.
        request.AddHeader(VinitecaHeaders.LoginAd, Parameters.UserName, false);
        request.AddHeader(VinitecaHeaders.LoginUserViniteca, Parameters.UserName, false);
        request.AddHeader("Content-Type", "application/json; charset=utf-8", false);
        // As above, the request message is rebuilt on each attempt.
        var response = await GetRetryPolicy().ExecuteAsync(async () =>
        {
            var baseRequest = CreateRequest(request, HttpMethod.Get);
            return await LogAndExecute(client, baseRequest);
        });
        if (response != null && response.StatusCode == HttpStatusCode.OK)
        {
            return JsonSerializer.Deserialize<LoginResponse>(response.Content, DefaultJsonSettings);
        }

        if ((int)response.StatusCode >= 400)
        {
            Logger.Error("{TraceIdentifier} API call {Service} returns {HttpStatus}",
                HttpHelper.HttpContext?.TraceIdentifier, request.Service, response.StatusCode);
            if (response.Content != null)
            {
                Logger.Error("{TraceIdentifier} API call result content: {Content}",
                    HttpHelper.HttpContext?.TraceIdentifier, response.Content);
            }
        }

        throw new VinitecaException("Failed to login");
    }

    private void AddSecurityHeaders(HttpRequestMessage request)
    {
        // The three authenticated modes differ only in the mode string. Each one sends the user
        // name and the password read back from the store, while None adds no header.
        switch (Parameters.AuthMode)
        {
            case VinitecaAuthenticationMode.ActiveDirectory:
                request.Headers.Add(VinitecaHeaders.AuthUser, Parameters.UserName);
                request.Headers.Add(VinitecaHeaders.AuthMode, "ad");
                request.Headers.Add(VinitecaHeaders.AuthPassword,
                    Common.Tools.Common.StringSecurizer.RetrieveFromStore(Parameters.Password));
                break;
            case VinitecaAuthenticationMode.Saml:
                request.Headers.Add(VinitecaHeaders.AuthUser, Parameters.UserName);
                request.Headers.Add(VinitecaHeaders.AuthMode, "saml");
                request.Headers.Add(VinitecaHeaders.AuthPassword,
                    Common.Tools.Common.StringSecurizer.RetrieveFromStore(Parameters.Password));
                break;
            case VinitecaAuthenticationMode.Auth0:
                request.Headers.Add(VinitecaHeaders.AuthUser, Parameters.UserName);
                request.Headers.Add(VinitecaHeaders.AuthMode, "auth0");
                request.Headers.Add(VinitecaHeaders.AuthPassword,
                    Common.Tools.Common.StringSecurizer.RetrieveFromStore(Parameters.Password));
                break;
            case VinitecaAuthenticationMode.None:
                break;
            default:
                throw new NotSupportedException("Unknown viniteca authentication mode " +
                                                Parameters.AuthMode.ToString());
        }
    }

    private void CompleteHeaders(BasicRequest request)
    {
        // Requires login to be set, because its token, groups, group group and campaign are read
        // here. Groups is sent as a JSON array, for example ["G1"].
        request.AddHeader("Content-Type", "application/json; charset=utf-8", false);
        request.AddHeader(VinitecaHeaders.QueryAsync, "true", false);
        request.AddHeader(VinitecaHeaders.AuthKey, Parameters.ApiKey, false);
        request.AddHeader(VinitecaHeaders.AuthVersion, Parameters.ApiVersion, false);
        request.AddHeader(VinitecaHeaders.ContextGroupGroup, login.GroupGroup, false);
        request.AddHeader(VinitecaHeaders.ContextGroup,
            JsonSerializer.Serialize<IList<string>>(login.Groups), false);
        request.AddHeader(HttpRequestHeader.Authorization.ToString(), $"Bearer {login.JwtToken}", false);

        // The request must implement IVinitecaRequest, because the result of the cast is used
        // without a null check.
        var request2 = request as IVinitecaRequest;
        if (request2.ContextEntities != null)
        {
            request.AddHeader(VinitecaHeaders.ContextEntity,
                JsonSerializer.Serialize(request2.ContextEntities, DefaultJsonSettings), false);
        }
        // A campaign set on the request overrides the one from the login, and a null or empty
        // campaign falls back to the login's.
        request.AddHeader(VinitecaHeaders.ContextCampaign,
            string.IsNullOrEmpty(request2.Campaign) ? login.Campaign : request2.Campaign, false);
    }

    protected override HttpClient CreateClient()
    {
        // Header values are encoded as Latin-1. A server certificate is accepted only when
        // validation reports no policy errors, and each call returns a new client that the caller
        // disposes.
        return new HttpClient(new SocketsHttpHandler
        {
            RequestHeaderEncodingSelector = (string _, HttpRequestMessage _) => System.Text.Encoding.Latin1,
            SslOptions =
            {
                RemoteCertificateValidationCallback =
                    (
                        object _,
                        X509Certificate _,
                        X509Chain _,
                        System.Net.Security.SslPolicyErrors sslPolicyErrors) =>
                        sslPolicyErrors == System.Net.Security.SslPolicyErrors.None
            }
        });
    }

    protected override AsyncRetryPolicy<RestResponse> GetRetryPolicy()
    {
        return VinitecaRetryPolicy;
    }

    protected override bool IncludeParameterValueInTraceRequest(string parameter)
    {
        // Keeps the password header value out of request traces; every other parameter follows the
        // base rule.
        if (VinitecaHeaders.AuthPassword.Equals(parameter))
        {
            return false;
        }

        return base.IncludeParameterValueInTraceRequest(parameter);
    }
}
