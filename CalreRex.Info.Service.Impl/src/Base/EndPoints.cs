namespace CalreRex.Info.Service.Impl.Base
{
    /// <summary>
    /// Swagger group names of the base services.
    /// </summary>
    public static class EndPoints
    {
        public const string Base = "Base";
    }

    /// <summary>
    /// Status codes the base services document (see <see cref="Id.Service.Base.ApiStatusCode"/>).
    /// </summary>
    public static class Responses
    {
        public const int BadRequest = 400;
        public const int Forbidden = 403;
        public const int NotFound = 404;
        public const int ApiKeyError = 405;
        public const int UnhandledError = 501;
    }

    /// <summary>
    /// Descriptions of the documented status codes.
    /// </summary>
    public static class Messages
    {
        public const string BadRequest = "Request is not valid";
        public const string Forbidden = "Requested data is not accessible with current user token";
        public const string NotFound = "Entity does not exist with given code";
        public const string ApiKeyError = "Api key or user token is invalid / expired";
        public const string UnhandledError = "Error happened in request treatment";
    }
}
