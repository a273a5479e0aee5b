namespace Id.Common.Condition
{
    /// <summary>
    /// <p>condition that match to "true"</p>
    ///<example><code>
    /// condition.Evaluate(o) = True for any valid o
    /// </code></example>
    /// <since>1.0</since>
    /// </summary>
    public class IsTrue<T> : AbstractConstantCondition<T>
    {
        /// <summary>
        /// Always true, whatever value is passed in.
        /// </summary>
        public IsTrue() : base(true) { }
    }
}
