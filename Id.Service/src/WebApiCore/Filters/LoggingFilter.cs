/*
 * Logs an Info line before and after each controller action, but only when NLog's Info level is
 * enabled and the TraceMessages app setting is true. Before the call, it records the trace
 * identifier, tenant, request path, controller, method and the action arguments. After the call,
 * it describes the outcome. A thrown exception is named by category and paired with the status
 * ExceptionHttpStatusMapper gives it; otherwise the returned status code is logged. Both methods
 * read the setting again on every call, so a configuration change applies without rebuilding the
 * filter.
 */
using BriroDor.Base;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc;
using NLog;
using System;
using System.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Id.Common.Exceptions;
using Microsoft.AspNetCore.Http.Extensions;
using Id.Service.WebApiCore.Errors;

namespace Id.Service.WebApiCore.Filters
{
    public class LoggingFilter : IActionFilter
    {
        /// <summary>
        /// One static NLog logger, named after this class, is shared by all instances and requests.
        /// </summary>
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <miniSummary>
        ///     Automatically called by pipeline before a service call
        /// </miniSummary>
        public void OnActionExecuting(ActionExecutingContext context)
        {
            // Check logger level
            if (Logger.IsInfoEnabled != true || IsTracingEnabled() != true)
            {
                return;
            }   // if

            // Everything after the gate is wrapped so that a logging failure never affects the
            // request. This covers a missing TenantInfo registration, which makes
            // GetRequiredService throw, and an action that is not a controller action, which makes
            // the cast below throw.
            try
            {
                // Get current tenant
                var tenant = context.HttpContext.RequestServices.GetRequiredService<TenantInfo>();

                // A direct cast, so a non-controller descriptor throws InvalidCastException, which
                // the catch below swallows.
                var actionDescriptor = (ControllerActionDescriptor)context.ActionDescriptor;
                var method = actionDescriptor.MethodInfo;
                var parameters = "";

                // Fill arguments
                var actionArguments = context.ActionArguments;
                var prefix = "";
                // Joins the arguments as key=value pairs separated by commas. The prefix is empty
                // for the first pair. For example, id 5 and name null become "id=5,name=".
                foreach (var param in actionArguments)
                {
                    parameters += prefix;
                    parameters += param.Key + "=" + param.Value?.ToString();
                    prefix = ",";
                }   // foreach

                // The NLog message template binds the arguments by position, in the order the
                // placeholders appear.
                Logger.Info("{TraceIdentifier} (Tenant ${TenantName}) Before service call: {RequestPath}, operation: {ControllerName}/{MethodName}, parameters: {MethodParameters}", 
                                      context.HttpContext.TraceIdentifier, tenant?.Name, context.HttpContext.Request.Path, actionDescriptor.ControllerName, method.Name, parameters);
            }
            catch (Exception)
            {
                // Nothing
            }   // catch
        }   // OnActionExecuting()


        /// <miniSummary>
        ///     Called when a service call finished. Analyze exceptions and return codes.
        /// </miniSummary>
        public void OnActionExecuted(ActionExecutedContext context)
        {
            // Same gate as before the call. Unlike OnActionExecuting, the rest of this method is
            // not inside a try, so an exception from resolving TenantInfo reaches the pipeline.
            if (Logger.IsInfoEnabled != true || IsTracingEnabled() != true)
            {
                return;
            }   // if

            // Get current tenant
            var tenant = context.HttpContext.RequestServices.GetRequiredService<TenantInfo>();

            // Was there an exception?
            if (context.Exception != null)
            {
                // Get http return code
                var httpStatus = ExceptionHttpStatusMapper.GetHttpStatusCode(context.Exception);

                // Validation of Data Exception
                if (context.Exception is Id.Common.Validation.DataValidationException)
                {
                    // The branch order follows ExceptionHttpStatusMapper, so each category matches
                    // the status logged with it. A validation exception gives 400.
                    Logger.Info("{TraceIdentifier} (Tenant ${TenantName}) After service call: {RequestPath}, input data is invalid (status {HttpStatus})",
                                                                              context.HttpContext.TraceIdentifier, tenant?.Name,
                                                                              context.HttpContext.Request.Path, httpStatus);
                }   // if

                // Argument Exception
                else if (context.Exception is ArgumentException)
                {
                    // Covers ArgumentException and its derived types, all logged with 400.
                    Logger.Info("{TraceIdentifier} (Tenant ${TenantName}) After service call: {RequestPath}, given arguments are invalid (status {HttpStatus})",
                                                                              context.HttpContext.TraceIdentifier, tenant?.Name,
                                                                              context.HttpContext.Request.Path, httpStatus);
                }   // else if

                // Unauthorized Exception 
                else if (context.Exception is Security.Base.UnauthorizedException)
                {
                    // Logged with 401.
                    Logger.Info("{TraceIdentifier} (Tenant ${TenantName}) After service call: {RequestPath}, user access is denied for this action (status {HttpStatus})",
                                                                              context.HttpContext.TraceIdentifier, tenant?.Name,
                                                                              context.HttpContext.Request.Path, httpStatus);
                }   // else if

                // Security Exception 
                else if (context.Exception is Security.Base.SecurityException)
                {
                    // Logged with 405, as the mapper does for security exceptions.
                    Logger.Info("{TraceIdentifier} (Tenant ${TenantName}) After service call: {RequestPath}, user rights are insufficient for this action (status {HttpStatus})",
                                                                              context.HttpContext.TraceIdentifier, tenant?.Name,
                                                                              context.HttpContext.Request.Path, httpStatus);
                }   // else if

                // Not Found Exception 
                else if (context.Exception is Id.Common.Exceptions.Data.DataNotFoundException)
                {
                    // Logged with 404.
                    Logger.Info("{TraceIdentifier} (Tenant ${TenantName}) After service call: {RequestPath}, requested data was not found (status {HttpStatus})",
                                                                              context.HttpContext.TraceIdentifier, tenant?.Name,
                                                                              context.HttpContext.Request.Path, httpStatus);
                }   // else if

                // Forbidden Exception 
                else if (context.Exception is Id.Common.Exceptions.Data.DataForbiddenException)
                {
                    // Logged with 403.
                    Logger.Info("{TraceIdentifier} (Tenant ${TenantName}) After service call: {RequestPath}, user cannot access requested data (status {HttpStatus})",
                                                                              context.HttpContext.TraceIdentifier, tenant?.Name,
                                                                              context.HttpContext.Request.Path,  httpStatus);
                }   // else if

                // General error
                else
                {
                    // Includes BusinessException, which is logged as a general error even though
                    // the mapper gives it 400. Any other exception is logged with 500.
                    Logger.Info("{TraceIdentifier} (Tenant ${TenantName}) After service call: {RequestPath}, general error (status {HttpStatus})",
                                                                              context.HttpContext.TraceIdentifier, tenant?.Name,
                                                                              context.HttpContext.Request.Path, httpStatus);
                }   // else
            }   // if

            // Status code result
            else if (context.Result is StatusCodeResult statusCodeResult)
            {
                // Used for results such as NotFound() or Ok() without a body. The code comes from
                // the result itself, because the result has not executed yet when this filter
                // runs.
                Logger.Info("{TraceIdentifier} (Tenant ${TenantName}) After service call: {RequestPath}, returned status {HttpStatus})",
                                                                              context.HttpContext.TraceIdentifier, tenant?.Name,
                                                                              context.HttpContext.Request.Path, statusCodeResult.StatusCode);
            }   // if

            // Response status code
            else
            {
                // Other results, ObjectResult included, have not written the response yet, so this
                // is the status set on the response so far, 200 unless code set it directly.
                Logger.Info("{TraceIdentifier} (Tenant ${TenantName}) After service call: {RequestPath}, returned status {HttpStatus})",
                                                                              context.HttpContext.TraceIdentifier, tenant?.Name,
                                                                              context.HttpContext.Request.Path, context.HttpContext.Response.StatusCode);
            }   // else
        }   // OnActionExecuted()


        /// <summary>
        ///     Check if tracing must be enabled in config file
        /// </summary>
        private static bool IsTracingEnabled()
        {
            // Read through System.Configuration on every call, not cached.
            var settings = ConfigurationManager.AppSettings;

            var setting = settings["TraceMessages"];
            // A missing or empty TraceMessages setting turns tracing off.
            if (string.IsNullOrEmpty(setting))
            {
                // No setting => no tracing
                return false;
            }   // if

            // bool.Parse accepts "true" or "false" in any letter case. Any other text throws
            // FormatException, and in both callers that exception is raised outside their try
            // blocks.
            return bool.Parse(setting);
        }
    }
}
