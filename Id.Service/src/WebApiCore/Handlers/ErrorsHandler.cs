/*
 * Writes the JSON error response for an unhandled exception. The exception is read from
 * IExceptionHandlerPathFeature and logged with the trace identifier and the TenantInfo name from
 * the request services. BusinessErrorBuilder turns it into a BusinessError, and
 * ExceptionHttpStatusMapper chooses the status code.
 */
using Autofac;
using Id.Service.Base;
using Id.Service.WebApiCore.Errors;

using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;

using NLog;

using System.Net;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;

namespace Id.Service.WebApiCore.Handlers;

public static class ErrorsHandler
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    public static async Task HandleError(HttpContext context)
    {
        var tenantInfo = context.RequestServices.GetRequiredService<BriroDor.Base.TenantInfo>();
        var exceptionFeature = context.Features.Get<IExceptionHandlerPathFeature>();
        var exception = exceptionFeature.Error;

        if (exception != null && Logger.IsErrorEnabled)
        {
            Logger.Error("{TraceIdentifier} (Tenant ${TenantName}) Exception Type: {ExceptionType}, Exception message: {ExceptionMessage}, StackTrace: {StackTrace}",
                context.TraceIdentifier, tenantInfo?.Name, exception.GetType(), exception.Message, exception.StackTrace);
        }

        BusinessError businessEx = new BusinessErrorBuilder().Build(exception!);

        HttpStatusCode statusCode = ExceptionHttpStatusMapper.GetHttpStatusCode(exception!);

        // The status code and the content type are set before WriteAsync, because headers cannot
        // change once the body has started.
        context.Response.StatusCode = (int)statusCode;

        // The BusinessError is serialized with the default System.Text.Json options.
        string json = JsonSerializer.Serialize(businessEx);

        context.Response.ContentType = "application/json";

        await context.Response
                     .WriteAsync(json)
                     .ConfigureAwait(false);
    }
}
