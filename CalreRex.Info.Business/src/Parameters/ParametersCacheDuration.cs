namespace CalreRex.Info.Business.Parameters
{
    /// <summary>Determines the parameter value storage duration in the cache</summary>
    public enum ParametersCacheDuration
    {
        /// <summary>Set parameter for 1 day</summary>
        ShortTerm,

        /// <summary>Set parameter for 1 week</summary>
        MidTerm,

        /// <summary>Set parameter for 3 weeks</summary>
        LongTerm
    }
}
