/*
 * Turns an exception into a BusinessError holding one or more error descriptions. The shape
 * depends on the exception type: validation exceptions give one entry per failure, business
 * exceptions carry their code, message and extra data, and anything else gives a plain
 * type-and-message entry. The exception must not be null, because the fallback branches call
 * GetType() on it.
 */
using Id.Service.Base;
using Id.Common.Validation;
using System;
using Id.Service.Base.Exceptions;

namespace Id.Service.WebApiCore.Errors
{
    public class BusinessErrorBuilder
    {
        /// <miniSummary>
        ///     Build a business error from given exception
        /// </miniSummary>
        public BusinessError Build(Exception exception)
        {
            var businessError = new BusinessError();

            // A validation exception with a failure list yields one ValidationErrorDescription per
            // failure. A non-null but empty list adds no description at all.
            var dataValidationException = exception as DataValidationException;
            if (dataValidationException != null)
            {
                var failures = dataValidationException?.Result?.Failures;
                if (failures != null)
                {
                    foreach (var failure in failures)
                    {
                        var description = new ValidationErrorDescription
                        {
                            Description = failure.Message,
                            ErrorType   = failure.Priority.ToString(),
                            FieldName   = failure.FieldName,
                        };

                        if (failure.FieldValue != null)
                        {
                            // Value is left unset when the field value is null, rather than set to
                            // an empty string.
                            description.Value = failure.FieldValue.ToString();
                        }   // if

                        businessError.AddError(description);
                    }   // foreach
                }   // if
                else
                {
                    // Used when Result or its Failures is null. It gives a single entry whose
                    // ErrorType is the enum name "Error".
                    var description = new BasicErrorDescription
                    {
                        Description = dataValidationException.Message,
                        ErrorType = FailureLevel.Error.ToString()
                    };

                    businessError.AddError(description);
                }   // else
            }   // if
            else
            {
                // The ErrorType is the runtime type name, so subclasses of BusinessException
                // report their own name. ErrorCode falls back to its default when Informations is
                // null.
                var businessException = exception as BusinessException;
                if (businessException != null)
                {
                    businessError.AddError(new BusinessErrorDescription
                                {
                                    ErrorType = exception.GetType().Name,
                                    Description = exception.Message,
                                    ErrorCode = businessException.Informations?.ErrorCode ?? default,
                                    Message = businessException.Informations?.Message,
                                    AdditionalData = businessException.Informations?.AdditionalData
                                });
                }   // if
                else
                {
                    // Any other exception is reported only by its runtime type name and message.
                    businessError.AddError(new BasicErrorDescription
                    {
                        ErrorType = exception.GetType().Name,
                        Description = exception.Message
                    });
                }   // else
            }   // else

            return businessError;
        }   // Build()

    }   // BusinessErrorBuilder
}
