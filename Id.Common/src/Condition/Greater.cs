using System.Collections;

namespace Id.Common.Condition
{
    /// <summary>
    ///<p>implementation of a condition class for comparison (&gt;)</p>
    ///<example><code>
    /// condition.Evaluate(obj) means (obj &gt; ref)
    /// </code></example>
    /// <since>1.0</since>
    /// </summary>
    public class Greater<T> : AbstractComparisonCondition<T>
    {
        public Greater() : this(default(T)) { }

        public Greater(T refValue) : this(refValue, null) { }

        public Greater(T refValue, IComparer comp) : base(refValue, comp) { }

        public override bool Evaluate(T obj)
        {
            // A positive result means obj sorts after the reference. For example, Greater(5)
            // accepts 6 and rejects 5.
            return DoComparison(obj) > 0;
        }
    }
}
