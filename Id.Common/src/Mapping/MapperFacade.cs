using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Id.Common.Mapping
{
    /// <summary>
    /// Maps through the registered mapper of each pair of types, or the property copying mapper
    /// when none is registered.
    /// </summary>
    public static class MapperFacade
    {
        public static TResult Map<TSource, TResult>(this TSource source)
        {
            return Map<TSource, TResult>(source, null);
        }

        public static TResult Map<TSource, TResult>(TSource source, IMappingContext context)
        {
            return new MapperFactory().GetMapper<TSource, TResult>(true).Transform(source, context);
        }

        /// <summary>
        /// Maps into the object the update context carries.
        /// </summary>
        public static TResult Map<TSource, TResult>(TSource source, UpdateMappingContext<TResult> context)
        {
            return Map<TSource, TResult>(source, (IMappingContext)context);
        }

        /// <summary>
        /// A null list maps to an empty one.
        /// </summary>
        public static IList<TResult> MapList<TSource, TResult>(this IEnumerable<TSource> source, IMappingContext context = null)
        {
            var mapper = new MapperFactory().GetMapper<TSource, TResult>(true);
            return source?.Select(s => mapper.Transform(s, context)).ToList() ?? new List<TResult>();
        }

        public static IList<TResult> MapToList<TSource, TResult>(this IEnumerable<TSource> source, IMappingContext context = null)
        {
            return MapList<TSource, TResult>(source, context);
        }

        /// <summary>
        /// Maps with the mapper of the runtime type of source.
        /// </summary>
        public static TResult MapTo<TResult>(this object source, IMappingContext context = null)
        {
            if (source == null)
            {
                return default(TResult);
            }

            var generic = typeof(MapperFacade).GetMethods()
                .Single(m => m.Name == nameof(Map) && m.GetParameters().Length == 2 && m.GetParameters()[1].ParameterType == typeof(IMappingContext))
                .MakeGenericMethod(source.GetType(), typeof(TResult));
            try
            {
                return (TResult)generic.Invoke(null, [source, context]);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Lays the values of source over target, which is returned.
        /// </summary>
        public static TResult Merge<TSource, TResult>(TSource source, TResult target)
        {
            return Map<TSource, TResult>(source, new UpdateMappingContext<TResult>(target));
        }
    }
}
