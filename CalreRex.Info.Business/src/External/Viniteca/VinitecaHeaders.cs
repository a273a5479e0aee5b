/*
 * Names the x-ids header keys sent to the Viniteca API. In Base64 mode the request classes pass
 * them to VinitecaRequestHelper.AddEncodedHeader. There, names starting with x-ids-auth keep their
 * raw value, and every other x-ids name gets its value Base64-encoded from UTF-8.
 */
namespace CalreRex.Info.Business.External.Viniteca
{
    /// <summary>
    /// All known header name when querying the viniteca-api (x-ids-...)
    /// </summary>
    public static class VinitecaHeaders
    {
        /// <summary>
        /// AuthKey, AuthVersion, AuthToken, AuthUser, AuthPassword and AuthMode start with
        /// x-ids-auth and are sent raw. LoginAd and LoginUserViniteca lack that prefix and are
        /// encoded.
        /// </summary>
        public static readonly string AuthKey = "x-ids-auth-key";
        public static readonly string AuthVersion = "x-ids-auth-version";
        public static readonly string AuthToken = "x-ids-auth-token";
        public static readonly string AuthUser = "x-ids-auth-user";
        public static readonly string LoginAd = "x-ids-login-ad";
        public static readonly string LoginUserViniteca = "x-ids-login-viniteca";
        public static readonly string AuthPassword = "x-ids-auth-password";
        public static readonly string AuthMode = "x-ids-auth-mode";
        /// <summary>
        /// InternalLogin starts with x-ids-query, not x-ids-auth, so in Base64 mode its value is
        /// encoded like the query headers.
        /// </summary>
        public static readonly string InternalLogin = "x-ids-query-internalloginviniteca";
        public static readonly string ContextUser = "x-ids-context-user";
        public static readonly string ContextGroup = "x-ids-context-group";
        public static readonly string ContextGroupGroup = "x-ids-context-groupgroup";
        public static readonly string ContextCampaign = "x-ids-context-campaign";
        public static readonly string ContextEntity = "x-ids-context-entity";
        public static readonly string QueryAsync = "x-ids-query-async";
        public static readonly string QueryField = "x-ids-query-field";
        public static readonly string QueryFilter = "x-ids-query-filter";
        public static readonly string QueryWithDescendantEntity = "x-ids-query-with-descendant-entity";
        public static readonly string QueryWithArchive = "x-ids-query-with-archive";
        public static readonly string QueryWithGeometry = "x-ids-query-with-geometry";
        public static readonly string QueryGeometryFilter = "x-ids-query-geometry-filter";
        public static readonly string QueryPosition = "x-ids-query-position";
        public static readonly string QueryPositionArea = "x-ids-query-position-area";
        /// <summary>
        /// The request classes add this with value true through TryAdd rather than AddHeader, so
        /// its own value is never encoded.
        /// </summary>
        public static readonly string Headers64 = "x-ids-headers64";

    }
}
