/*
 * Binds a query parameter that may repeat, such as ?s=a&s=b, into a List of an enum type. Each
 * value is percent-decoded and converted by the EnumHandler for that enum.
 */
using Id.Common.Tools;

using Microsoft.AspNetCore.Mvc.ModelBinding;

namespace Id.Service.WebApiCore.ModelBinding;

public class JsonCollectionStringEnumBinder : IModelBinder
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
        if (valueProviderResult == ValueProviderResult.None)
        {
            return Task.CompletedTask;
        }

        // The element type is the model type's first generic argument, for example T in IList<T>.
        var enumType = bindingContext.ModelType.GetGenericArguments()[0];
        var enumHandler = EnumHandler.GetEnumHandler(enumType);

        // A typed T[] is created so that SetValue stores real enum values and the List<T>
        // constructor accepts the array.
        var finalArray = Array.CreateInstance(enumType, valueProviderResult.Values.Count);

        for (int i = 0; i < valueProviderResult.Values.Count; i++)
        {
            string? value = Uri.UnescapeDataString(valueProviderResult.Values[i]!);
            finalArray.SetValue(enumHandler.ToEnum(value), i);
        }

        // The List<T> is built from the array through its IEnumerable<T> constructor. List<T>
        // implements both ICollection<T> and IList<T>, so it fits either parameter type.
        dynamic? finalList = Activator.CreateInstance(typeof(List<>).MakeGenericType(enumType), [finalArray]);

        bindingContext.Result = ModelBindingResult.Success(finalList);
        return Task.CompletedTask;
    }
}
