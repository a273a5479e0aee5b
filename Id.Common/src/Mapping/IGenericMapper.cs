namespace Id.Common.Mapping
{
    /// <summary>
    /// Maps a TSource into a TResult.
    /// </summary>
    public interface IGenericMapper<TSource, TResult>
    {
        TResult Transform(TSource source);

        TResult Transform(TSource source, IMappingContext context);
    }
}
