using Id.Common.Condition;

namespace Id.Common.Validation;

/// <summary>
/// Generic validator abstract class that allows tracking of context evolution.
/// </summary>
public abstract class AbstractValidator<T> : IValidator<T>
{
    /// <inheritdoc/>
    public bool Validate(T obj, ValidationResult result)
    {
        // Context
        ValidationContext context = new ValidationContext();
        // Handlers receive the context wrapping the caller's result, so they can inspect or add
        // failures.
        context.Result = result;

        // Event before validation
        BeforeValidation?.Invoke(this, new ValidationEventArgs(context));

        // Validation
        DoValidation(obj, result);

        // Event after validation
        AfterValidation?.Invoke(this, new ValidationEventArgs(context));

        // Reflects every failure in the result, including ones added before this call.
        return result.IsValid;
    }

    /// <summary>
    /// Main validation function.
    /// </summary>
    protected abstract void DoValidation(T obj, ValidationResult result);

    /// <summary>
    /// Records a default-level failure when the condition is false.
    /// </summary>
    protected bool Check<Type>(ValidationResult result, IEvaluable<Type> cond, Type value, string fieldName, string message)
    {
        if (!cond.Evaluate(value))
        {
            result.AddFailure(new ValidationFailure(fieldName, value, message));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Records a failure when the condition is true.
    /// </summary>
    protected bool CheckNot<Type>(ValidationResult result, IEvaluable<Type> cond, Type value, string fieldName, string message)
    {
        if (cond.Evaluate(value))
        {
            result.AddFailure(new ValidationFailure(fieldName, value, message));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Gets or sets the number maximal of failed errors which stops validation.
    /// </summary>
    public ushort MaxFailures { get; set; }

    /// <summary>
    /// Event called before validation.
    /// </summary>
    public event ValidationEventHandler BeforeValidation;

    /// <summary>
    /// Event called after validation.
    /// </summary>
    public event ValidationEventHandler AfterValidation;
}
