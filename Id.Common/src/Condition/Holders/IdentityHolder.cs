namespace Id.Common.Condition.Holders
{
    /// <summary>
    /// <p>final class for holding any kind of value</p>
    /// <since>1.0</since>
    /// </summary>
    public sealed class IdentityHolder<T> : AbstractValueHolder<T>
    {
        /// <summary>
        /// Keeps the given value as it is, so Value returns the same reference each time.
        /// </summary>
        public IdentityHolder(T val)
        {
            Value = val;
        }
    }
}
