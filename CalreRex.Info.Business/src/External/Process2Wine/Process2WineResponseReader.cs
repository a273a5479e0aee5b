/*
 * Turns a raw Process2Wine response into a typed result or an exception. Status 200 deserializes
 * the body with the caller's shared JSON options, so dates go through the UTC converter. Status
 * 404 becomes DataNotFoundException. Any other status, or no response at all, is logged and thrown
 * as Process2WineException naming the service.
 */
using CalreRex.Info.Business.Parameters;
using Id.Common.Exceptions.Data;
using Id.Common.Serialization;
using Id.Service.Caller;
using NLog;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.External.Process2Wine
{
    /// <summary>
    /// Reader Helper that throw exception if the PROCESS2 return an error code
    /// </summary>
    public class Process2WineResponseReader
    {
        static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        public TResponse? DeserializeObject<TResponse>(string content)
        {
            return JsonSerializer.Deserialize<TResponse>(content, Process2WineApiCaller.DefaultJsonSettings);
        }
        public TResponse? AnalyseResponse<TResponse>(BasicRequest request, RestResponse? response)
        {
            if (response != null)
            {
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                        // Only 200 counts as success, so 201 or 204 fall to the error branch; a
                        // body that is the literal null yields the type's default.
                        return DeserializeObject<TResponse>(response.Content);
                    case HttpStatusCode.NotFound:
                        throw new DataNotFoundException();
                    default:
                        Logger.Error("Failed to call P2W API '{Service}', return status code {HttpStatus}, returned messaga {ResponseMessage}, error Message {ErrorMessage}", request.Service, response.StatusCode, response.Content, response.ErrorMessage);
                        var message = $"Failed to call P2W API '{request.Service}', returned status code {response.StatusCode}, returned message {response.Content}";
                        // The transport error text is added only when present; for example, status
                        // 500 with error timeout ends the message with ", error message timeout".
                        if (!string.IsNullOrEmpty(response.ErrorMessage))
                        {
                            message += ", error message " + response.ErrorMessage;
                        }
                        throw new Process2WineException(message);
                }
            }
            else
            {
                // With no response there is no status or body to report, so the message carries
                // only the service name.
                var message = $"Failed to call P2W API '{request.Service}'";
                Logger.Error("Failed to call P2W API '{Service}'", request.Service);
                throw new Process2WineException(message);
            }
        }
    }
}
