/*
 * Binds a string route value after percent-decoding it with Uri.UnescapeDataString, so "a%2Fb"
 * reaches the action as "a/b".
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Id.Service.WebApiCore.ModelBinding;

internal class DecodePathStringBinderBinder : IModelBinder
{
    public Task BindModelAsync(ModelBindingContext bindingContext)
    {
        if (bindingContext == null)
        {
            throw new ArgumentNullException(nameof(bindingContext));
        }

        var modelName = bindingContext.ModelName;

        // Try to fetch the value of the argument by name
        var valueProviderResult = bindingContext.ValueProvider.GetValue(modelName);
        // With no value, Result is left unset and the parameter counts as not bound.
        if (valueProviderResult == ValueProviderResult.None)
        {
            return Task.CompletedTask;
        }
        string? value = valueProviderResult.FirstValue;

        string? decoded = Uri.UnescapeDataString(value);

        // ModelState records the decoded value alongside the raw attempted value.
        bindingContext.ModelState.SetModelValue(modelName, decoded, value);

        bindingContext.Result = ModelBindingResult.Success(decoded);
        return Task.CompletedTask;
    }
}
