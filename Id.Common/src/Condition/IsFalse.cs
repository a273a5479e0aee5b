namespace Id.Common.Condition
{
    /// <summary>
    /// <p>condition that match to "false"</p>
    ///<example><code>
    /// condition.Evaluate(o) = False for any valid o
    /// </code></example>
    /// <since>1.0</since>
    /// </summary>
    public class IsFalse<T> : AbstractConstantCondition<T>
    {
        /// <summary>
        /// Ignores the value. Useful as a fixed branch inside compound conditions.
        /// </summary>
        public IsFalse() : base(false) { }
    }
}
