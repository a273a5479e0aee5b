using System.Collections;

namespace Id.Common.Condition
{
    /// <summary>
    ///<p>implementation of a condition class for comparison (&gt;=)</p>
    ///<example><code>
    /// condition.Evaluate(obj) means (obj &gt;= ref)
    /// </code></example>
    /// <since>1.0</since>
    /// </summary>
    public class GreaterOrEquals<T> : AbstractComparisonCondition<T>
    {
        public GreaterOrEquals() : this(default(T)) { }

        public GreaterOrEquals(T refValue) : this(refValue, null) { }

        public GreaterOrEquals(T refValue, IComparer comp) : base(refValue, comp) { }

        public override bool Evaluate(T obj)
        {
            // A comparison of 0 counts as a match, so GreaterOrEquals(5) accepts 5.
            return DoComparison(obj) >= 0;
        }
    }
}
