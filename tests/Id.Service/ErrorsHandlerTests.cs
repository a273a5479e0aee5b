/*
 * Covers two parts of the error handling: ExceptionHttpStatusMapper's table from exception type to
 * HTTP status, and ErrorsHandler.HandleError. HandleError gets the exception from the
 * exception-handler feature and writes a status code and a JSON body with an Errors array. Handle
 * sets up what that middleware would provide and parses the body back.
 */
using System.Net;
using System.Text.Json;
using BriroDor.Base;
using Id.Common.Exceptions.Data;
using Id.Common.Validation;
using Id.Security.Base;
using Id.Service.Base.Exceptions;
using Id.Service.WebApiCore.Errors;
using Id.Service.WebApiCore.Handlers;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Id.Tests.Service;

public class ErrorsHandlerTests
{
    /// <summary>
    /// Validation, argument and business failures all expect 400. SecurityException expects 405,
    /// while 403 belongs to DataForbiddenException. InvalidOperationException stands for an
    /// unmapped type and expects 500.
    /// </summary>
    public static TheoryData<Exception, HttpStatusCode> Mappings => new()
    {
        { new DataValidationException(), HttpStatusCode.BadRequest },
        { new ArgumentException(), HttpStatusCode.BadRequest },
        { new UnauthorizedException(), HttpStatusCode.Unauthorized },
        { new SecurityException(), HttpStatusCode.MethodNotAllowed },
        { new DataNotFoundException(), HttpStatusCode.NotFound },
        { new DataForbiddenException(), HttpStatusCode.Forbidden },
        { new BusinessException("rule"), HttpStatusCode.BadRequest },
        { new InvalidOperationException(), HttpStatusCode.InternalServerError },
    };

    [Theory]
    [MemberData(nameof(Mappings))]
    public void ExceptionsMapToTheirStatusCode(Exception exception, HttpStatusCode expected)
    {
        Assert.Equal(expected, ExceptionHttpStatusMapper.GetHttpStatusCode(exception));
    }

    private static async Task<JsonElement> Handle(Exception exception, DefaultHttpContext context)
    {
        // Gives the handler a request provider that contains a scoped TenantInfo.
        context.RequestServices = new ServiceCollection().AddScoped<TenantInfo>().BuildServiceProvider();
        // The exception reaches the handler only through this feature, as the exception-handler
        // middleware would set it; the path is arbitrary.
        context.Features.Set<IExceptionHandlerPathFeature>(new ExceptionHandlerFeature { Error = exception, Path = "/x" });
        // The default response body of a DefaultHttpContext discards writes, so a MemoryStream
        // keeps the JSON; it must be rewound to 0 before parsing.
        context.Response.Body = new MemoryStream();

        await ErrorsHandler.HandleError(context);

        context.Response.Body.Position = 0;
        return JsonDocument.Parse(context.Response.Body).RootElement;
    }

    [Fact]
    public async Task ValidationFailuresAreDescribedOneByOne()
    {
        var result = new ValidationResult();
        result.AddFailure(new ValidationFailure("Code", "AB", "Le code est invalide", FailureLevel.Error));
        var context = new DefaultHttpContext();

        var body = await Handle(new DataValidationException(result), context);

        Assert.Equal(400, context.Response.StatusCode);
        // One failure in gives exactly one entry out, carrying the field name, the rejected value
        // and the message.
        var error = Assert.Single(body.GetProperty("Errors").EnumerateArray());
        Assert.Equal("Code", error.GetProperty("FieldName").GetString());
        Assert.Equal("AB", error.GetProperty("Value").GetString());
        Assert.Equal("Le code est invalide", error.GetProperty("Description").GetString());
    }

    [Fact]
    public async Task BusinessExceptionCarriesItsInformations()
    {
        var exception = new BusinessException("Le portique est déjà déclenché")
        {
            Informations = new BusinessExceptionInformations { ErrorCode = 12, Message = "portique" }
        };
        var context = new DefaultHttpContext();

        var body = await Handle(exception, context);

        Assert.Equal(400, context.Response.StatusCode);
        var error = Assert.Single(body.GetProperty("Errors").EnumerateArray());
        // ErrorType is the exception's type name, while ErrorCode and Message come from
        // Informations rather than from the exception's own message.
        Assert.Equal(nameof(BusinessException), error.GetProperty("ErrorType").GetString());
        Assert.Equal(12, error.GetProperty("ErrorCode").GetInt32());
        Assert.Equal("portique", error.GetProperty("Message").GetString());
    }
}
