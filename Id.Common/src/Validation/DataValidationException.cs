/*
 * An exception that carries a ValidationResult, so code can throw a failed validation and let
 * handlers read its failures.
 */
using System;
using System.Runtime.Serialization;

namespace Id.Common.Validation;

/// <summary>
/// An exception that contains a validation result.
/// </summary>
[Serializable]
public class DataValidationException : Exception
{
    private ValidationResult result;
    /// <summary>
    /// Gets or sets the validation results.
    /// </summary>
    public ValidationResult Result
    {
        get { return result; }
        set { result = value; }
    }

    /// <summary>
    /// The overloads that take no result, including the message ones, leave Result null.
    /// </summary>
    public DataValidationException()
    { }

    public DataValidationException(ValidationResult result)
    {
        Result = result;
    }

    /// <summary>
    /// Wraps a single failure in a fresh result, so Result is set for this overload.
    /// </summary>
    public DataValidationException(ValidationFailure failure)
    {
        Result = new ValidationResult();
        Result.AddFailure(failure);
    }

    public DataValidationException(string message) : base(message) { }
    public DataValidationException(string message, Exception inner) : base(message, inner) { }
    protected DataValidationException(
        SerializationInfo info,
        StreamingContext context) : base(info, context) { }
}
