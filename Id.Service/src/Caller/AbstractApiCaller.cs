/*
 * Base class for typed HTTP callers. Every verb method goes to DoCall, which builds one client
 * over a shared handler and runs the retry policy. Each attempt rebuilds the request through
 * CreateRequest and sends it through LogAndExecute. CreateRequest reads Parameters.BaseUrl and
 * Parameters.AdditionalHeaders, so Initialize (or a direct Parameters assignment) must come before
 * any call. LogAndExecute times the send and turns an HttpRequestException into a RestResponse.
 * When debug logging is on, it also writes a JSON trace of the request and of the response or
 * exception.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Id.Common.Text;
using NLog;
using Polly;
using Polly.Contrib.WaitAndRetry;
using Polly.Retry;

namespace Id.Service.Caller
{
    /// <summary>
    /// Represent a basic typed API call.
    /// </summary>
    [Serializable]
    [DataContract]
    public abstract class AbstractApiCaller<TParameter> where TParameter : BasicApiParameters
    {
        /// <summary>
        /// Passed to the request's ToRestRequest on every attempt, where body requests use it to
        /// serialize their content; kept out of JSON output.
        /// </summary>
        [JsonIgnore]
        protected JsonSerializerOptions JsonSettings { get; set; }

        /// <summary>
        /// Stays null until assigned; CreateRequest dereferences it, so a call made before then
        /// throws NullReferenceException.
        /// </summary>
        [DataMember]
        public TParameter Parameters { get; set; }

        /// <summary>
        /// Static in a generic class, so each closed AbstractApiCaller&lt;TParameter&gt; type gets
        /// its own logger; its IsDebugEnabled decides whether tracing happens.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private const int MaxAttempts = 3;
        /// <summary>
        /// Retries when the result is 5xx or 408 (RequestTimeout), or when HttpRequestException
        /// escapes. The backoff yields MaxAttempts = 3 jittered delays starting near one second, so
        /// a request is sent at most four times: once, then three retries.
        /// </summary>
        private readonly AsyncRetryPolicy<RestResponse> retryPolicy =
            Policy<RestResponse>.Handle<HttpRequestException>()
                .OrResult(x => (int)x.StatusCode >= 500 || x.StatusCode == HttpStatusCode.RequestTimeout)
                .WaitAndRetryAsync(Backoff.DecorrelatedJitterBackoffV2(TimeSpan.FromSeconds(1), MaxAttempts));


        /// <summary>
        /// Initialize api parameters.
        /// </summary>
        /// <param name="defaultSettings"></param>
        protected AbstractApiCaller(JsonSerializerOptions defaultSettings = null)
        {
            // A null argument falls back to the shared JsonSerializerOptions.Default instance.
            JsonSettings = defaultSettings ?? JsonSerializerOptions.Default;
        }

        /// <summary>
        /// Initialize parameters.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public async Task Initialize(Func<Task<TParameter>> action)
        {
            // Parameters is assigned only after the factory completes, so if the factory throws,
            // the previous value is kept.
            var parameters = await action().ConfigureAwait(false);
            Parameters = parameters;
        }

        #region API Methods

        /// <summary>
        /// All five verb methods differ only in the HttpMethod they pass; Post, Put and Patch take
        /// a BasicBodyRequest&lt;T&gt;, whose ToRestRequest override adds the JSON body.
        /// </summary>
        public async Task<RestResponse> Get(BasicRequest request, CancellationToken cancellationToken = default) =>
            await DoCall(request, HttpMethod.Get, cancellationToken).ConfigureAwait(false);

        public async Task<RestResponse> Delete(BasicRequest request, CancellationToken cancellationToken = default) =>
            await DoCall(request, HttpMethod.Delete, cancellationToken).ConfigureAwait(false);

        public async Task<RestResponse> Post<T>(BasicBodyRequest<T> request, CancellationToken cancellationToken = default) where T : class =>
            await DoCall(request, HttpMethod.Post, cancellationToken).ConfigureAwait(false);

        public async Task<RestResponse> Put<T>(BasicBodyRequest<T> request, CancellationToken cancellationToken = default) where T : class =>
            await DoCall(request, HttpMethod.Put, cancellationToken).ConfigureAwait(false);

        public async Task<RestResponse> Patch<T>(BasicBodyRequest<T> request, CancellationToken cancellationToken = default) where T : class =>
            await DoCall(request, HttpMethod.Patch, cancellationToken).ConfigureAwait(false);

        #endregion

        #region Internals

        protected virtual HttpRequestMessage CreateRequest(BasicRequest request, HttpMethod method)
        {
            // ToRestRequest is resolved on the runtime type, so a BasicBodyRequest attaches its
            // content here.
            var r = request.ToRestRequest(Parameters.BaseUrl, method, JsonSettings);

            // Attach API specific headers
            if (Parameters.AdditionalHeaders != null)
            {
                foreach (var hd in Parameters.AdditionalHeaders)
                {
                  // HttpRequestHeaders.Add throws InvalidOperationException for content-only
                  // header names such as Content-Type, and throws FormatException for values it
                  // cannot parse.
                  r.Headers.Add(hd.Key, hd.Value);
                }
            }

            return r;
        }

        protected virtual async Task<RestResponse> DoCall(BasicRequest request, HttpMethod method, CancellationToken cancellationToken = default)
        {
            // The same client serves every retry of this call.
            var client = CreateClient();

            // Try to apply any establish policy
            return await GetRetryPolicy().ExecuteAsync(async () =>
                {
                    // The message is rebuilt inside the delegate because HttpClient throws
                    // InvalidOperationException when asked to send an HttpRequestMessage that was
                    // already sent.
                    var r = CreateRequest(request, method);

                    // Fire
                    return await LogAndExecute(client, r, cancellationToken).ConfigureAwait(false);
                });
        }

        #region Logging and tracing

        protected async Task<RestResponse> LogAndExecute(HttpClient client, HttpRequestMessage request, CancellationToken cancellationToken = default)
        {
            // Stays null when debug logging is off; the later trace steps run only under the same
            // debug check.
            ExternalApiCallTrace trace = null;

            // Init tracing
            if (Logger.IsDebugEnabled)
            {
                trace = new ExternalApiCallTrace();
                TraceRequest(trace, request);
            }

            // Execute while measuring duration.
            try
            {
                var stopWatch = Stopwatch.StartNew();
                RestResponse response;
                try
                {
                    // Wait for request to finish
                    response = await RestResponse.Create(await client.SendAsync(request, cancellationToken).ConfigureAwait(false)).ConfigureAwait(false);
                }
                catch (HttpRequestException httpRe)
                {
                    // A transport failure becomes a RestResponse returned to the caller.
                    // Cancellation and other exceptions skip this catch and reach the outer
                    // handler.
                    response = await RestResponse.Create(request, httpRe).ConfigureAwait(false);
                }
                stopWatch.Stop();

                // Log outcome
                if (Logger.IsDebugEnabled)
                {
                    // Elapsed milliseconds cover the send and the building of the RestResponse,
                    // including the converted-exception path.
                    trace.Duration = stopWatch.ElapsedMilliseconds;
                    TraceResponse(trace, response);

                    Logger.Debug(JsonSerializer.Serialize(trace));
                }

                return response;
            }
            catch (Exception exc)
            {
                // The trace logged here holds the request part, plus the exception's type name and
                // message.
                if (Logger.IsDebugEnabled)
                {
                    TraceException(trace, exc);
                    Logger.Debug(JsonSerializer.Serialize(trace));
                }

                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        private void TraceRequest(ExternalApiCallTrace trace, HttpRequestMessage request)
        {
            // Blocks on ReadAsStringAsync so the body text can be logged before the send.
            var content = request?.Content == null ? null : request.Content.ReadAsStringAsync().Result;
            trace.Request = new ExternalApiCallTrace.TraceRequest
            {
                Resource = request.RequestUri.ToString(),
                Content = content,

                Parameters = request.Headers?.Select(parameter => new ExternalApiCallTrace.RequestParameter
                {
                    Name = parameter.Key,
                    Value = IncludeParameterValueInTraceRequest(parameter.Key) ? (object)parameter.Value : "(omitted)",
                    Type = "Header"
                }).ToList(),

                Method = request.Method.ToString(),
            };
        }

        /// <summary>
        /// Header values named Authorization, compared case-insensitively, are logged as
        /// "(omitted)"; subclasses override this to mask more names.
        /// </summary>
        protected virtual bool IncludeParameterValueInTraceRequest(string parameter) =>
            !string.Equals(parameter, "Authorization", StringComparison.OrdinalIgnoreCase);

        private void TraceResponse(ExternalApiCallTrace trace, RestResponse response)
        {
            // With a null response, trace.Response stays null.
            if (response == null) return;
            // Content goes through Truncate with a limit of 10 * 1024 = 10240 before it is logged.
            trace.Response = new ExternalApiCallTrace.TraceResponse
            {
                StatusCode = response.StatusCode,
                Content = response.Content?.Truncate(10 * 1024),

                Headers = response.Headers?.Select(parameter => new ExternalApiCallTrace.ResponseHeader
                {
                    Name = parameter.Key,
                    Value = parameter.Value
                }).ToList(),

                ResponseUri = response.ResponseUri,
                ErrorMessage = response.ErrorMessage
            };
        }

        /// <summary>
        /// Records only the exception's type name and message, not its stack trace or inner
        /// exception.
        /// </summary>
        private void TraceException(ExternalApiCallTrace trace, Exception exc)
        {
            trace.Exception = new ExternalApiCallTrace.ExceptionTrace
            {
                Type = exc.GetType().Name,
                Message = exc.Message
            };
        }

        #endregion

        /// <summary>
        /// Create a new HTTP Client for a service implementation.
        /// </summary>
        /// <returns></returns>
        protected virtual HttpClient CreateClient()
        {
            // Each call builds a light client over one shared handler, whose connection pool is reused.
            return new HttpClient(SharedHandler, disposeHandler: false);
        }

        /// <summary>
        /// Static in a generic class, so each closed caller type has its own handler, shared by
        /// every instance and call of that type.
        /// </summary>
        private static readonly SocketsHttpHandler SharedHandler = new SocketsHttpHandler();

        #endregion

        /// <summary>
        /// Returns the same policy instance for every call on this caller; subclasses override it
        /// to use a different policy.
        /// </summary>
        protected virtual AsyncRetryPolicy<RestResponse> GetRetryPolicy() => retryPolicy;
    }
}
