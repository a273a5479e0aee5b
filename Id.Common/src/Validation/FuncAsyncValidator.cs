using System;
using System.Threading.Tasks;
using System.Threading;

namespace Id.Common.Validation;

/// <summary>
/// A asynchronous validator implemented by a custom function.
/// </summary>
public class FuncAsyncValidator<T> : AbstractAsyncValidator<T>
{
    /// <summary>
    /// Construct a validator from a func.
    /// </summary>
    /// <param name="func">The validation function</param>
    public FuncAsyncValidator(Func<T, ValidationResult, Task> func)
    {
        // A null func is not rejected here; it fails only when validation runs.
        this.func = func;
    }

    /// <inheritdoc/>
    protected override async Task DoValidation(T obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        // The cancellation token is not passed to the function.
        await this.func(obj, result).ConfigureAwait(false);
    }

    private Func<T, ValidationResult, Task> func;
}
