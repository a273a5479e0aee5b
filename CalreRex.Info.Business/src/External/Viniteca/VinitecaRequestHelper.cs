using System;
using System.Collections.Generic;
using System.Text;

namespace CalreRex.Info.Business.External.Viniteca
{
    internal static class VinitecaRequestHelper
    {


        /// <summary>
        /// Encode the header value if needed (all x-ids... headers) and add this new item within the given headers collection
        /// </summary>
        /// <param name="headers">The headers collection to fill</param>
        /// <param name="header">The header name</param>
        /// <param name="value">The header value</param>
        internal static void AddEncodedHeader(IDictionary<string, string> headers, string header, string value)
        {
            // Order matters: the auth prefix is checked before the broader "x-ids" prefix,
            // otherwise auth headers would be encoded. Matching is culture-sensitive and
            // case-sensitive.
            if (header.StartsWith("x-ids-auth"))
            {
                // auth header is not encoded.
                headers.Add(header, value);
                return;
            }
            if (header.StartsWith("x-ids"))
            {
                headers.Add(header, EncodeHeaderValue(value));
            }
            else
            {
                headers.Add(header, value);
            }
        }
        private static string EncodeHeaderValue(string headerValue)
        {
            // Example: "abc" becomes "YWJj".
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(headerValue));
        }
    }
}
