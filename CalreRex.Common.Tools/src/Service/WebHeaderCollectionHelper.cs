using System.Net;

namespace CalreRex.Common.Tools.Service
{
    /// <summary>
    /// Gestion des headers sous forme de WebHeaderCollection
    /// </summary>
    internal class WebHeaderCollectionHelper : IHeaderHelper<WebHeaderCollection>
    {
        /// <summary>
        /// Headers
        /// </summary>
        private WebHeaderCollection headers;


        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="headers">Les headers</param>
        public WebHeaderCollectionHelper(WebHeaderCollection headers)
        {
            this.headers = headers;
        }

        /// <summary>
        /// Recherche le type d'identity du header
        /// </summary>
        /// <returns>Le type d'identity du header</returns>
        public IdentityType GetIdentityType()
        {
            // The WebHeaderCollection indexer returns null for a missing header and comma-joins
            // repeated values. ConvertIdentityType may therefore receive null or a combined
            // string.
            return IdentityTypeHelper.ConvertIdentityType(headers[HttpHeadersNames.IDENTITY_TYPE_HEADER]);
        }
    }
}
