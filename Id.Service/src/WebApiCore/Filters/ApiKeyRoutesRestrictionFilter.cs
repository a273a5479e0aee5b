/*
 * Blocks an action with a 403 result when the login from LoginValidation.GetCurrentUser has a
 * non-empty list of allowed route prefixes and the request path matches none of them. A null
 * login, a null list or an empty list lets the request through. OnActionExecuted does nothing.
 */
using System.Collections;

using Id.Security.Base;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Id.Service.WebApiCore.Filters
{
    public class ApiKeyRoutesRestrictionFilter : IActionFilter
    {
        public void OnActionExecuted(ActionExecutedContext context)
        {
        }

        public void OnActionExecuting(ActionExecutingContext context)
        {
            var type = context.Controller.GetType();

            var user = LoginValidation.GetCurrentUser();

            // do not enter the method if the api key don't have authorization to requested header
            if (user != null && user.RestictToRoutes != null && user.RestictToRoutes.Count > 0 && !CheckRoutes(context, user.RestictToRoutes))
            {
                context.Result = new StatusCodeResult(403);
                return;
            }
        }

        private bool CheckRoutes(ActionExecutingContext context,
                               IEnumerable<string>? restictToRoutes)
        {
            // The leading slash is removed so that paths are compared with route prefixes written
            // without one.
            var path = (string)context.HttpContext.Request.Path;
            if (path.StartsWith("/"))
            {
                path = path.Substring(1);
            }

            foreach (var restictToRoute in restictToRoutes!)
            {
                // A route matches when it is a case-insensitive prefix of the path that ends on a
                // segment boundary. For example, "api/users" matches "api/users" and "api/users/5"
                // but not "api/usersX", because path[9] is 'X'. A route ending in "/" or an empty
                // route matches every path under it.
                if (path.StartsWith(restictToRoute, StringComparison.InvariantCultureIgnoreCase)
                    && (restictToRoute.Length == 0 || path.Length == restictToRoute.Length
                        || restictToRoute.EndsWith("/") || path[restictToRoute.Length] == '/'))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
