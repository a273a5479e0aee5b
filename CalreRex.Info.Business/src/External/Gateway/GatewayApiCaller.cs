/*
 * Builds the HTTP caller for the gateway API by handing its own JSON options to the base caller.
 * Those options leave null values out when writing. It then adds an Api_Key header, read from the
 * loaded parameters, to each request built through CreateRequest.
 */
using CalreRex.Info.Business.Parameters;
using Id.Common.Exceptions.Data;
using Id.Common.Serialization;
using Id.Service.Caller;
using NLog;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.External.Gateway
{
    public class GatewayApiCaller : AbstractApiCaller<GatewayApiParameters>
    {
        



        private static readonly JsonSerializerOptions DefaultJsonSettings = new JsonSerializerOptions()
        {
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            TypeInfoResolver = CustomTypeInfoResolver.Default,
        };

        public GatewayApiCaller() : base(DefaultJsonSettings)
        {
        }



        protected override HttpRequestMessage CreateRequest(BasicRequest request, HttpMethod method)
        {
            var req = base.CreateRequest(request, method);
            // The key comes from Parameters, so Initialize must have loaded them (as the factory
            // does) before any request is built.
            req.Headers.Add("Api_Key", Parameters.ApiKey);
            return req;
        }
    }
}
