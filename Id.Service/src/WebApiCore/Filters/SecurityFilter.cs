using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using Id.Security.Base;
using Id.Common.Introspection;
using Id.Service.Base;
using System.Net;
using Microsoft.AspNetCore.Http;

namespace Id.Service.WebApiCore.Filters
{
    /// <summary>
    /// Action filter that blocks non-anonymous calls on IService controllers when there is no
    /// logged-in user or the caller IP is not among the user's allowed origins.
    /// </summary>
    public class SecurityFilter : IActionFilter
    {
        public void OnActionExecuted(ActionExecutedContext context)
        {
        }   // OnActionExecuted()


        /// <miniSummary>
        ///     Check if current method can be called. Security checking.
        /// </miniSummary>
        public void OnActionExecuting(ActionExecutingContext context)
        {
            // Control only service methods
            var type = context.Controller.GetType();
            // Controllers that do not implement IService are never checked here.
            if (typeof(IService).IsAssignableFrom(type))
            {
                // Is the action method allowed for anonymous user ?
                var descriptor = context.ActionDescriptor as ControllerActionDescriptor;
                // Anonymous access is decided only by the attribute on the action method itself;
                // an attribute on the controller class is not considered.
                if ((descriptor != null) && (descriptor.MethodInfo.HasAttribute<AllowAnonymousAttribute>() == true))
                {
                    // Check passed
                    return;
                }   // if

                // Get the current user
                var user = LoginValidation.GetCurrentUser();
                if (user == null)
                {
                    // A missing user is answered with 405, not 401.
                    context.Result = new StatusCodeResult(((int)HttpStatusCode.MethodNotAllowed));
                    return;
                }   // if

                // Check orgin
                if ((user.AuthorizedOrigins != null && user.AuthorizedOrigins.Count > 0) && (CheckOrigin(context, user) == false))
                {
                    // The origin check runs only when the user has a non-empty list; a null or
                    // empty list allows any origin.
                    context.Result = new StatusCodeResult(((int)HttpStatusCode.Forbidden));
                    return;
                }   // if
            }   // if
        }   // OnActionExecuting()


        /// <miniSummary>
        ///     Check the incoming origin with the provided user authorized origins list
        /// </miniSummary>
        private bool CheckOrigin(ActionExecutingContext context, UserLogin login)
        {
            // Get the client IP address
            var remoteIp = context.HttpContext.Connection.RemoteIpAddress;
            // With no remote address, for example in some in-process hosts, the caller cannot be
            // matched and is refused.
            if (remoteIp == null)
            {
                return false;
            }    // if

            // Look for the caller address in the authorized origins
            var callerIp = remoteIp.ToString();
            foreach (var origin in login.AuthorizedOrigins)
            {
                if (string.Equals(origin, callerIp) == true)
                {
                    return true;
                }   // if
            }   // foreach

            return false;
        }   // CheckOrigin()


    }   // SecurityFilter()

}
