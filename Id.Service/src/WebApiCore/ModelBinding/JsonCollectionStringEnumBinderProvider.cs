/*
 * Selects JsonCollectionStringEnumBinder for query parameters typed ICollection<T> or IList<T>
 * with an enum T. Other parameters get null so the next provider is asked.
 */
using System.Collections;

using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Binders;

namespace Id.Service.WebApiCore.ModelBinding;

public class JsonCollectionStringEnumBinderProvider : IModelBinderProvider
{
    public IModelBinder? GetBinder(ModelBinderProviderContext context)
    {
        if (context.BindingInfo.BindingSource == BindingSource.Query
            && IsTypeConcerned(context.Metadata.ModelType))
        {
            return new BinderTypeModelBinder(typeof(JsonCollectionStringEnumBinder));
        }
        return null;
    }

    private bool IsTypeConcerned(Type modelType)
    {
        if (modelType.IsGenericType)
        {
            // Only these two interface definitions match. Parameters declared as List<T>,
            // IEnumerable<T> or T[] are left to other binders.
            if (modelType.GetGenericTypeDefinition() == typeof(ICollection<>)
                || modelType.GetGenericTypeDefinition() == typeof(IList<>))
            {
                if (modelType.GetGenericArguments().Count() == 1
                    && modelType.GetGenericArguments()[0].IsEnum)
                {
                    return true;
                }
            }
        }

        return false;
    }
}
