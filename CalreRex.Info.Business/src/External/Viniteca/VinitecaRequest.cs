/*
 * Plain Viniteca request with the same Base64 header mode as the body request. While
 * WithBase64Headers is true, headers added through AddHeader go through the shared encoder, and
 * building the message adds the headers64 flag.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using Id.Service.Caller;

namespace CalreRex.Info.Business.External.Viniteca
{
    public class VinitecaRequest : BasicRequest,IVinitecaRequest
    {
        public VinitecaRequest(string service) : base(service)
        {
            
        }
        /// <summary>
        /// If true encode in Base64 all the x-ids-... headers
        /// </summary>
        public bool WithBase64Headers { get; set; }

        public IEnumerable<string>? ContextEntities { get; set; }

        public string Campaign { get; set; }

        public override void AddHeader(string header, string value, bool overrideHeader = false)
        {
            if (!WithBase64Headers)
            {
                base.AddHeader(header, value,overrideHeader);
                return;
            }
            // Only an absent header or an explicit override is written; the removal comes first so
            // the encoder's Add never meets an existing key.
            if (overrideHeader || !Headers.ContainsKey(header))
            {

                Headers.Remove(header);

                VinitecaRequestHelper.AddEncodedHeader(Headers, header, value);
            }
        }


        /// <summary>
        /// Unlike the body request's override, jsonSettings may be null here; it is passed through
        /// to the base unchanged.
        /// </summary>
        public override HttpRequestMessage ToRestRequest(string baseUrl, HttpMethod method, JsonSerializerOptions? jsonSettings)
        {
            if (this.WithBase64Headers)
            {
                this.Headers.TryAdd(VinitecaHeaders.Headers64,"true");
            }
            return base.ToRestRequest(baseUrl, method, jsonSettings);
        }

    }
}
