/*
 * Keeps the current login in the current HttpContext's Items under "UserLogin", so it lasts for
 * one request. The getter and setter need a context, which IsUsable reports.
 */
using Id.Security.Base;
using Microsoft.AspNetCore.Http;

namespace Id.Service.WebApiCore.Tools;

public class HttpContextUserLoginKeeper : IUserLoginKeeper
{
    public UserLogin? CurrentLogin
    {
        get
        {
            return (UserLogin?)HttpHelper.HttpContext!.Items["UserLogin"];
        }

        set
        {
            HttpHelper.HttpContext!.Items["UserLogin"] = value;
        }
    }

    public bool IsUsable => HttpHelper.HttpContext != null;
}
