using Microsoft.AspNetCore.Http;

namespace CalreRex.Common.Tools.Service
{
    /// <summary>
    /// Gestion des headers sous forme de IHeaderDictionary
    /// </summary>
    internal class HeaderDictionaryHelper : IHeaderHelper<IHeaderDictionary>
    {
        /// <summary>
        /// Headers
        /// </summary>
        private IHeaderDictionary headers;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="headers">Les headers</param>
        public HeaderDictionaryHelper(IHeaderDictionary headers)
        {
            this.headers = headers;
        }

        /// <summary>
        /// Recherche le type d'identity du header
        /// </summary>
        /// <returns>Le type d'identity du header</returns>
        public IdentityType GetIdentityType()
        {
            // The ASP.NET Core header dictionary looks names up case-insensitively. A missing
            // header gives an empty value instead of an exception, and ConvertIdentityType decides
            // what that means.
            return IdentityTypeHelper.ConvertIdentityType(headers[HttpHeadersNames.IDENTITY_TYPE_HEADER]);
        }
    }
}
