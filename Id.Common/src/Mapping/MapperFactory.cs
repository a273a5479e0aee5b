using Id.Common.Factory;

namespace Id.Common.Mapping
{
    /// <summary>
    /// Finds the mapper registered in the global Autofac container for a pair of types.
    /// </summary>
    public class MapperFactory
    {
        /// <summary>
        /// With useDefault, a pair without a registered mapper gets a SimpleGenericMapper that
        /// copies the properties of the same name; without it, FactoryException is thrown.
        /// </summary>
        public IGenericMapper<TSource, TResult> GetMapper<TSource, TResult>(bool useDefault = false)
        {
            var mapper = new AutofacFactory<IGenericMapper<TSource, TResult>> { NullIfMissing = true }.Create();
            if (mapper != null)
            {
                return mapper;
            }

            if (useDefault)
            {
                return new SimpleGenericMapper<TSource, TResult>();
            }

            throw new FactoryException("No mapper from " + typeof(TSource).FullName + " to " + typeof(TResult).FullName);
        }
    }
}
