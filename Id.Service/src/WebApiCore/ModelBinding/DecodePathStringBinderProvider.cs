/*
 * Selects DecodePathStringBinderBinder for string parameters bound from the route path. For
 * anything else it returns null, so the next provider is asked.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Binders;

namespace Id.Service.WebApiCore.ModelBinding;

public class DecodePathStringBinderProvider : IModelBinderProvider
{
    public IModelBinder? GetBinder(ModelBinderProviderContext context)
    {
        if (context.Metadata.ModelType == typeof(string)
            && context.BindingInfo.BindingSource == BindingSource.Path)
        {
            return new BinderTypeModelBinder(typeof(DecodePathStringBinderBinder));
        }
        return null;
    }
}
