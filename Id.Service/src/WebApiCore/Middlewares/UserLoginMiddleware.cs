/*
 * Resolves the caller's login from request headers and stores it with LoginValidation.SetCurrent,
 * then calls the next middleware. A UserId header is used as the token id. Without it, an ApiKey
 * header is used with "#APIKEY#" in front. No header, or an id the provider does not return,
 * stores null.
 */
using Id.Common.Tools;
using Id.Security.Base;
using Id.Service.WebApiCore.Tools;
using Microsoft.AspNetCore.Http;
using NLog;

namespace Id.Service.WebApiCore.Middlewares;

public class UserLoginMiddleware
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private readonly RequestDelegate next;
    private static string UserIdHeaderName = "UserId";
    private static string ApiKeyHeaderName = "ApiKey";

    public UserLoginMiddleware(RequestDelegate next)
    {
        this.next = next;
    }

    public Task Invoke(HttpContext context)
    {
        // SetCurrent is called on every request, including with null when no login is found.
        LoginValidation.SetCurrent(GetUserLoginFromHttpHeader(context.Request.Headers));

        return this.next.Invoke(context);
    }

    private UserLogin? GetUserLoginFromHttpHeader(IHeaderDictionary headers)
    {
        UserLogin? userLoginModel = null;

        // UserId wins when both headers are sent. For example, only ApiKey=abc leads to a lookup
        // of "#APIKEY#abc". Get throws ArgumentException on a repeated header.
        var customUserTokenId = headers.Get(UserIdHeaderName);
        if (customUserTokenId == null)
        {
            customUserTokenId = headers.Get(ApiKeyHeaderName);
            if (customUserTokenId != null)
            {
                customUserTokenId = "#APIKEY#" + customUserTokenId;
            }
        }

        if (customUserTokenId != null)
        {
            userLoginModel = this.GetUserLoginFromId(customUserTokenId);
            if (userLoginModel == null)
            {
                Logger.Debug("No such token found");
            }
        }

        return userLoginModel;
    }



    private UserLogin? GetUserLoginFromId(string id)
    {
        Logger.Debug("About to search token");
        // A new LoginValidation is created for each lookup to reach the login provider.
        return new LoginValidation().GetUserLoginProvider().Get(id);
    }
}
