/*
 * Builds the Process2Wine HTTP caller around one shared public JSON options object, which gets the
 * UTC date converter once. It also adds an api-key header from the loaded parameters to each
 * request built through CreateRequest.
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

namespace CalreRex.Info.Business.External.Process2Wine
{
    public class Process2WineApiCaller: AbstractApiCaller<Process2WineParameters >
    {
        public static readonly JsonSerializerOptions DefaultJsonSettings = new JsonSerializerOptions()
        {
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            TypeInfoResolver = CustomTypeInfoResolver.Default,
        };

        static Process2WineApiCaller()
        {
            // The static constructor runs before any use of the type's static members. The
            // converter is therefore added before the response reader or any caller reads the
            // options, and those options cannot be changed once they are in use.
            DefaultJsonSettings.Converters.Add(new P2wCustomDateTimeConverter());
        }

        public Process2WineApiCaller():base(DefaultJsonSettings)
        {
        }

      

        protected override HttpRequestMessage CreateRequest(BasicRequest request, HttpMethod method)
        {
            var req = base.CreateRequest(request, method);
            req.Headers.Add("api-key", Parameters!.ApiKey);
            return req;
        }
    }
}
