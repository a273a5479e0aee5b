/*
 * Base class for asynchronous validators. Validate wraps the caller's ValidationResult in a new
 * ValidationContext, raises BeforeValidation, awaits the subclass's DoValidation, raises
 * AfterValidation, and then reports the result's IsValid. Subclasses record problems through the
 * Check helpers, which append a ValidationFailure to the same result object that the events see,
 * so after-handlers can inspect everything DoValidation added.
 */
using Id.Common.Condition;
using System.Threading.Tasks;
using System.Threading;

namespace Id.Common.Validation;

/// <summary>
/// Asynchronous validator abstract class that allows tracking of context evolution.
/// </summary>
public abstract class AbstractAsyncValidator<T> : IAsyncValidator<T>
{
    /// <summary>
    /// Gets or sets the number maximal of failed errors which stops validation.
    /// </summary>
    public ushort MaxFailures { get; set; }

    /// <inheritdoc/>
    public async Task<bool> Validate(T obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        // Context
        ValidationContext context = new ValidationContext();
        // Both event args share this one context, so the handlers of both events see the same
        // result instance that DoValidation writes to.
        context.Result = result;

        // Event before validation
        BeforeValidation?.Invoke(this, new ValidationEventArgs(context));

        // Validation
        await DoValidation(obj, result, cancellationToken).ConfigureAwait(false);

        // Event after validation
        AfterValidation?.Invoke(this, new ValidationEventArgs(context));

        // This is read after AfterValidation has run, so any failures that after-handlers add
        // through the context also count here.
        return result.IsValid;
    }

    /// <summary>
    /// Main validation function.
    /// </summary>
    protected abstract Task DoValidation(T obj, ValidationResult result, CancellationToken cancellationToken = default);

    /// <summary>
    /// Adds a failure carrying fieldName, the checked value and the message when cond evaluates
    /// false, and returns whether the value passed.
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
    /// Same contract as Check, but it awaits the asynchronous condition.
    /// </summary>
    protected async Task<bool> CheckAsync<Type>(ValidationResult result, IAsyncEvaluable<Type> cond, Type value, string fieldName, string message)
    {
        if (!await cond.EvaluateAsync(value).ConfigureAwait(false))
        {
            result.AddFailure(new ValidationFailure(fieldName, value, message));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Inverse of Check: a value for which cond is true is the one that records the failure.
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

    protected async Task<bool> CheckNotAsync<Type>(ValidationResult result, IAsyncEvaluable<Type> cond, Type value, string fieldName, string message)
    {
        if (await cond.EvaluateAsync(value).ConfigureAwait(false))
        {
            result.AddFailure(new ValidationFailure(fieldName, value, message));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Event called before validation.
    /// </summary>
    public event ValidationEventHandler BeforeValidation;

    /// <summary>
    /// Event called after validation.
    /// </summary>
    public event ValidationEventHandler AfterValidation;
}
