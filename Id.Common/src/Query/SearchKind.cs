namespace Id.Common.Query
{
    /// <summary>
    /// How a GenericSearch value is matched.
    /// </summary>
    public enum SearchKind
    {
        Strict,
        BeginsWith,
        Contains,
        EndsWith
    }
}
