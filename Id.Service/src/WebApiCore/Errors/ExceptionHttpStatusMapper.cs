/*
 * Maps an exception to the HTTP status code returned for it. Checks run in a fixed order, and the
 * first type test that matches, derived types included, decides the code. Anything unmatched, null
 * included, gives 500. LoggingFilter uses this mapping for its log lines.
 */
using System;
using System.Net;
using Id.Common.Exceptions.Data;
using Id.Common.Validation;
using Id.Service.Base.Exceptions;
using Id.Security.Base;

namespace Id.Service.WebApiCore.Errors
{
    public static class ExceptionHttpStatusMapper
    {
        public static HttpStatusCode GetHttpStatusCode(Exception exception)
        {
            HttpStatusCode code = HttpStatusCode.InternalServerError;

            // Validation of Data Exception
            if (exception is DataValidationException)
            {
                // Validation failures are caught first and give 400.
                code = HttpStatusCode.BadRequest;
            }   // if

            else if (exception is ArgumentException)
            {
                // Derived types such as ArgumentNullException and ArgumentOutOfRangeException also
                // land here as 400.
                code = HttpStatusCode.BadRequest;
            }   // if

            // Unauthorized Exception
            else if (exception is UnauthorizedException)
            {
                code = HttpStatusCode.Unauthorized;
            }   // if

            // Security Exception
            else if (exception is SecurityException)
            {
                // Insufficient rights map to 405 MethodNotAllowed, not 403.
                code = HttpStatusCode.MethodNotAllowed;
            }   // if

            // Not Found Exception
            else if (exception is DataNotFoundException)
            {
                code = HttpStatusCode.NotFound;
            }   // if

            // Forbidden Exception
            else if (exception is DataForbiddenException)
            {
                code = HttpStatusCode.Forbidden;
            }   // if

            // Business Exception
            else if (exception is BusinessException)
            {
                // Tested last among the named types, so a business exception that also matches an
                // earlier type takes that earlier code.
                code = HttpStatusCode.BadRequest;
            }   // if

            else
            {
                // A null exception fails every test and also ends up here as 500.
                code = HttpStatusCode.InternalServerError;
            }   // else

            return code;

        }   // GetHttpStatusCode()
    }   // ExceptionHttpStatusMapper
}
