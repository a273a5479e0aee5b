/*
 * API caller for the document generator service, built on AbstractApiCaller with its own JSON
 * settings and retry policy. DownloadData posts a JSON body and returns the raw response bytes. An
 * empty body is turned into a DataNotFoundException.
 */
using System.Net;
using System.Text.Json;
using System.Text.Json.Serialization;
using CalreRex.Info.Business.Parameters;
using Id.Common.Exceptions.Data;
using Id.Common.Serialization;
using Id.Service.Base;
using Id.Service.Caller;
using Id.Service.NewCaller;
using Polly;
using Polly.Contrib.WaitAndRetry;
using Polly.Retry;

namespace CalreRex.Info.Business.External.DocumentGenerator;

public class DocumentGeneratorApiCaller : AbstractApiCaller<DocumentGeneratorParameters>
{
    public DocumentGeneratorApiCaller() : base(DefaultJsonSettings)
    {
    }

    /// <summary>
    /// The Content-Type header is set before the HTTP request is built from it. The body is read
    /// without checking the status code, and only an empty body raises an exception.
    /// </summary>
    public async Task<byte[]> DownloadData<T>(BasicBodyRequest<T> request) where T : class
    {
        CompleteHeaders(request);

        var httpRequest = CreateRequest(request, HttpMethod.Post);
        var httpClient = CreateClient();
        var httpResponse = await httpClient.SendAsync(httpRequest);

        var bytes = await httpResponse.Content.ReadAsByteArrayAsync();
        if (bytes == null || bytes.Length == 0)
        {
            throw new DataNotFoundException("No document was returned");
        }

        return bytes;
    
    }

    /// <summary>
    /// Null properties are left out of serialized requests. This instance is passed to the base
    /// constructor.
    /// </summary>
    private static readonly JsonSerializerOptions DefaultJsonSettings = new JsonSerializerOptions
    {
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        TypeInfoResolver = CustomTypeInfoResolver.Default
    };

    private void CompleteHeaders(BasicRequest request)
    {
        request.AddHeader("Content-Type", "application/json");
    }

    /// <summary>
    /// Retries on 408 and 504 responses and on HttpRequestException, up to 3 retries with
    /// decorrelated jitter backoff starting around one second. The policy is static, so every
    /// instance shares it, and the base class receives it through GetRetryPolicy.
    /// </summary>
    private static readonly AsyncRetryPolicy<RestResponse> DocumentGeneratorRetryPolicy =
        Policy.HandleResult<RestResponse>(x => x.StatusCode == HttpStatusCode.RequestTimeout ||
                                                 x.StatusCode == HttpStatusCode.GatewayTimeout)
            .Or<HttpRequestException>()
            .WaitAndRetryAsync(Backoff.DecorrelatedJitterBackoffV2(TimeSpan.FromSeconds(1), 3));

    protected override AsyncRetryPolicy<RestResponse> GetRetryPolicy()
    {
        return DocumentGeneratorRetryPolicy;
    }
}
