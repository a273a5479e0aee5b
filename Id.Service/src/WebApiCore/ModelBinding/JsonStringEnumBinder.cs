/*
 * Binds an enum parameter by percent-decoding its first value and converting it with the
 * EnumHandler for the model type.
 */
using Id.Common.Tools;

using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Id.Service.WebApiCore.ModelBinding;

public class JsonStringEnumBinder : IModelBinder
{
    public Task BindModelAsync(ModelBindingContext bindingContext)
    {
        if (bindingContext == null)
        {
            throw new ArgumentNullException(nameof(bindingContext));
        }

        // For a non-enum model type, Result is left unset and nothing is bound.
        if (bindingContext.ModelType.IsEnum)
        {
            var modelName = bindingContext.ModelName;

            // Try to fetch the value of the argument by name
            var valueProviderResult = bindingContext.ValueProvider.GetValue(modelName);
            if (valueProviderResult == ValueProviderResult.None)
            {
                return Task.CompletedTask;
            }

            // The handler is looked up from the model type, so each enum type gets its own
            // conversion.
            var enumHandler = EnumHandler.GetEnumHandler(bindingContext.ModelType);

            string? value = Uri.UnescapeDataString(valueProviderResult.FirstValue);

            bindingContext.Result = ModelBindingResult.Success(enumHandler.ToEnum(value));
        }
        return Task.CompletedTask;
    }
}
