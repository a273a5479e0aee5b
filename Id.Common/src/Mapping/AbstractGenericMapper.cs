namespace Id.Common.Mapping
{
    /// <summary>
    /// Base of the mappers: a null source maps to default(TResult) without calling DoTransformation.
    /// </summary>
    public abstract class AbstractGenericMapper<TSource, TResult> : IGenericMapper<TSource, TResult>
    {
        public TResult Transform(TSource source)
        {
            return Transform(source, null);
        }

        public TResult Transform(TSource source, IMappingContext context)
        {
            if (source == null)
            {
                return default(TResult);
            }

            return DoTransformation(source, context);
        }

        protected abstract TResult DoTransformation(TSource source, IMappingContext context);
    }
}
