using System.Net;
using System.Net.Http.Headers;

using Microsoft.AspNetCore.Http;
using Id.Service.WebApiCore.Tools;

namespace CalreRex.Common.Tools.Service
{
    /// <summary>
    /// Cette class propose des methodes utilitaires pour les headers des requetes http.
    /// </summary>
    public static class HttpHeaderHelper
    {
        /// <summary>
        /// Permet d'obtenir un fournisseur de methodes utilitaires pour un header de type WebHeaderCollection
        /// </summary>
        /// <param name="headers">Les headers</param>
        /// <returns>Une instance de IHeaderHelper</returns>
        public static IHeaderHelper<WebHeaderCollection> GetHelper(WebHeaderCollection headers)
        {
            // The compile-time type of the argument picks the overload. Each helper keeps a
            // reference to the given collection rather than a copy, so later header changes are
            // seen.
            return new WebHeaderCollectionHelper(headers);
        }

        /// <summary>
        /// Permet d'obtenir un fournisseur de methodes utilitaires pour un header de type HttpRequestHeaders
        /// </summary>
        /// <param name="headers">Les headers</param>
        /// <returns>Une instance de IHeaderHelper</returns>
        public static IHeaderHelper<HttpRequestHeaders> GetHelper(HttpRequestHeaders headers)
        {
            // HttpRequestHeaders is the client-side request type, unlike the server-side
            // IHeaderDictionary below.
            return new RequestHeadersHelper(headers);
        }

        /// <summary>
        /// Permet d'obtenir un fournisseur de methodes utilitaires pour un header de type IHeaderDictionary
        /// </summary>
        /// <param name="headers">Les headers</param>
        /// <returns>Une instance de IHeaderHelper</returns>
        public static IHeaderHelper<IHeaderDictionary> GetHelper(IHeaderDictionary headers)
        {
            // All three helpers read the same header name and convert it with the same
            // ConvertIdentityType.
            return new HeaderDictionaryHelper(headers);
        }
    }
}
