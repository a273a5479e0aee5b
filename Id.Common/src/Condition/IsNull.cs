namespace Id.Common.Condition
{
    /// <summary>
    /// condition class for null reference check
    /// <example><code>
    /// condition.Evaluate(obj) means (obj == null)
    /// </code></example>
    /// </summary>
    /// <since>1.0</since>
    public class IsNull<T> : AbstractEvaluable<T> where T : class
    {
        public IsNull() { }

        public override bool Evaluate(T obj)
        {
            // The inverse of IsNotNull. Value types cannot be used here.
            return obj == null;
        }
    }
}
