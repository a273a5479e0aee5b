namespace Id.Common.Condition
{
    /// <summary>
    /// <p>condition class for not null reference check</p>
    ///<example><code>
    /// condition.Evaluate(obj) means (obj != null)
    /// </code></example>
    /// <since>1.0</since>
    /// </summary>
    public class IsNotNull<T> : AbstractEvaluable<T> where T : class
    {
        public IsNotNull() { }

        public override bool Evaluate(T obj)
        {
            // T is restricted to classes, so a null check always makes sense.
            return obj != null;
        }
    }
}
