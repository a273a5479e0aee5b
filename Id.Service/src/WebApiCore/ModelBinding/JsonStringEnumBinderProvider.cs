/*
 * Selects JsonStringEnumBinder for enum parameters bound from the route path. Every other
 * parameter gets null.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Binders;

namespace Id.Service.WebApiCore.ModelBinding;

public class JsonStringEnumBinderProvider : IModelBinderProvider
{
    public IModelBinder? GetBinder(ModelBinderProviderContext context)
    {
        if (context.Metadata.ModelType.IsEnum
            && context.BindingInfo.BindingSource == BindingSource.Path)
        {
            return new BinderTypeModelBinder(typeof(JsonStringEnumBinder));
        }
        return null;
    }
}
