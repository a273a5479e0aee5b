namespace Id.Service.Base;

/// <summary>
/// HTTP status codes the services document for their answers.
/// </summary>
public enum ApiStatusCode
{
    Success = 200,
    InvalidRequest = 400,
    ForbiddenData = 403,
    NoData = 404,
    ApiKeyMissing = 405,
    BusinessError = 501
}
