namespace Id.Common.Mapping
{
    /// <summary>
    /// Extra information handed to a mapper, such as the object an update maps into.
    /// </summary>
    public interface IMappingContext
    {
    }
}
