/*
 * Maps a Viniteca response onto a typed result. Status 200 deserializes the body with
 * VinitecaApiCaller's shared JSON options, and 404 throws DataNotFoundException. Any other status,
 * or a missing response, is logged and thrown as VinitecaException naming the service.
 */
using Id.Service.Caller;
using NLog;
using System.Net;
using System.Text.Json;

namespace CalreRex.Info.Business.External.Viniteca
{
    /// <summary>
    /// Reader Helper that throw exception if the viniteca return an error code
    /// </summary>
    public class VinitecaResponseReader
    {
        static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        public TResponse? DeserializeObject<TResponse>(string content)
        {
            return JsonSerializer.Deserialize<TResponse>(content, VinitecaApiCaller.DefaultJsonSettings);
        }
        /// <summary>
        /// Accepts only VinitecaRequest, so a VinitecaBodyRequest, which derives from
        /// BasicBodyRequest instead, cannot be passed here.
        /// </summary>
        public TResponse? AnalyseResponse<TResponse>(VinitecaRequest request, RestResponse? response)
        {
            if (response != null)
            {
                switch (response.StatusCode)
                {
                    // Only 200 counts as success, so 201 or 204 are treated as failures; a body
                    // that is the literal null yields the type's default.
                    case HttpStatusCode.OK:
                        return DeserializeObject<TResponse>(response.Content);
                    case HttpStatusCode.NotFound:
                        throw new Id.Common.Exceptions.Data.DataNotFoundException();
                    default:
                        Logger.Error("Failed to call Viniteca API '{Service}', return status code {HttpStatus}, returned messaga {ResponseMessage}, error Message {ErrorMessage}", request.Service, response.StatusCode, response.Content, response.ErrorMessage);
                        var message = $"Failed to call Viniteca API '{request.Service}', returned status code {response.StatusCode}, returned message {response.Content}";
                        // The transport error text is added only when non-empty; for example,
                        // status 502 with error refused ends the message with ", error message
                        // refused".
                        if (!string.IsNullOrEmpty(response.ErrorMessage))
                        {
                            message += ", error message " + response.ErrorMessage;
                        }
                        throw new VinitecaException(message);
                }
            }
            else
            {
                var message = $"Failed to call Viniteca API '{request.Service}'";
                Logger.Error("Failed to call Viniteca API '{Service}'", request.Service);
                throw new VinitecaException(message);
            }
        }
    }
}
