/*
 * Body-carrying Viniteca request. While WithBase64Headers is true, headers added through AddHeader
 * go through the shared encoder, and the outgoing message gets the headers64 flag before the base
 * class builds it.
 */
using Id.Service.Caller;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;

namespace CalreRex.Info.Business.External.Viniteca
{
    public class VinitecaBodyRequest<T> : BasicBodyRequest<T>,IVinitecaRequest where T: class
    {
        /// <summary>
        /// Passes default content, which is null for the class-constrained T.
        /// </summary>
        public VinitecaBodyRequest(string service) : this(service, default)
        {

        }

        public VinitecaBodyRequest(string service, T content) : base(service, content)
        {

        }

        /// <summary>
        /// If true encode in Base64 all the x-ids-... headers
        /// </summary>
        public bool WithBase64Headers { get; set; }

        public IEnumerable<string> ContextEntities { get; set; }

        public string Campaign { get; set; }

        public override HttpRequestMessage ToRestRequest(string baseUrl, HttpMethod method, JsonSerializerOptions jsonSettings)
        {
            // Headers added before WithBase64Headers was set stay unencoded, so set the flag
            // first; TryAdd keeps any headers64 value already present.
            if (this.WithBase64Headers)
            {
                this.Headers.TryAdd(VinitecaHeaders.Headers64, "true");
            }
            return base.ToRestRequest(baseUrl, method, jsonSettings);
        }
        public override void AddHeader(string header, string value, bool overrideHeader = false)
        {
            if (!WithBase64Headers)
            {
                base.AddHeader(header, value, overrideHeader);
                return;
            }
            // Without override, an existing header is kept. With override, the old entry is
            // removed first because the encoder inserts with Add, which rejects a duplicate key.
            if (overrideHeader || !Headers.ContainsKey(header))
            {

                Headers.Remove(header);

                VinitecaRequestHelper.AddEncodedHeader(Headers, header, value);
            }
        }
    }

}
