using System.Net.Http.Headers;
using Id.Service.WebApiCore.Tools;

namespace CalreRex.Common.Tools.Service
{
    /// <summary>
    /// Gestion des headers sous forme de RequestHeaders
    /// </summary>
    internal class RequestHeadersHelper : IHeaderHelper<HttpRequestHeaders>
    {
        /// <summary>
        /// Headers
        /// </summary>
        private HttpRequestHeaders headers;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="headers">Les headers</param>
        public RequestHeadersHelper(HttpRequestHeaders headers)
        {
            this.headers = headers;
        }

        /// <summary>
        /// Recherche le type d'identity du header
        /// </summary>
        /// <returns>Le type d'identity du header</returns>
        public IdentityType GetIdentityType()
        {
            // HttpRequestHeaders has no string indexer, so the value is read through
            // HeadersTools.Get. The header name and the conversion are shared with the other
            // helpers.
            return IdentityTypeHelper.ConvertIdentityType(HeadersTools.Get(headers, HttpHeadersNames.IDENTITY_TYPE_HEADER));
        }
    }
}
