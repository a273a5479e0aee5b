/*
 * Holds the request header name read to find the identity type.
 */
using System;

namespace CalreRex.Common.Tools.Service
{
    internal static class HttpHeadersNames
    {
        // Type d'identité de connexion
        public static string IDENTITY_TYPE_HEADER = "x-ids-type-identite";
    }
}
