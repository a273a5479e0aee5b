namespace Id.Common.Condition.Holders
{
    /// <summary>
    ///<p> interface where some value is hold, implementations can be from "identity value" to value from "system property"</p>
    /// <since>1.0</since>
    /// </summary>
    public interface IValueHolder<T>
    {
        /// <summary>
        /// May be computed on each read, as SystemPropertyHolder does.
        /// </summary>
        T Value { get; }
    }
}
