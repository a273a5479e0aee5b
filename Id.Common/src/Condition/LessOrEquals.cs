using System.Collections;

namespace Id.Common.Condition
{
    /// <summary>
    ///<p>implementation of a condition class for comparison (&lt;=)</p>
    ///<example><code>
    /// condition.Evaluate(obj) means (obj &lt;= ref)
    /// </code></example>
    /// <since>1.0</since>
    /// </summary>
    public class LessOrEquals<T> : AbstractComparisonCondition<T>
    {
        public LessOrEquals() : this(default(T)) { }

        public LessOrEquals(T refValue) : this(refValue, null) { }

        public LessOrEquals(T refValue, IComparer comp) : base(refValue, comp) { }

        public override bool Evaluate(T obj)
        {
            // Inclusive. LessOrEquals(5) accepts 5 and rejects 6.
            return DoComparison(obj) <= 0;
        }
    }
}
