using System;

namespace Id.Common.Validation;

/// <summary>
/// A validator implemented by a custom function.
/// </summary>
public class FuncValidator<T> : AbstractValidator<T>
{
    /// <summary>
    /// Construct a validator from a func.
    /// </summary>
    /// <param name="func">The validation function</param>
    public FuncValidator(Action<T, ValidationResult> func)
    {
        // A null func is not rejected here; it fails only when validation runs.
        this.func = func;
    }

    protected override void DoValidation(T obj, ValidationResult result)
    {
        this.func(obj, result);
    }

    private Action<T, ValidationResult> func;
}
