using System.Collections;

namespace Id.Common.Condition
{
    /// <summary>
    ///<p>implementation of a condition class for comparison (&lt;)</p>
    ///<example><code>
    /// condition.Evaluate(obj) means (obj &lt; ref)
    /// </code></example>
    /// <since>1.0</since>
    /// </summary>
    public class Less<T> : AbstractComparisonCondition<T>
    {
        public Less() : this(default(T)) { }

        public Less(T refValue) : this(refValue, null) { }

        public Less(T refValue, IComparer comp) : base(refValue, comp) { }

        public override bool Evaluate(T obj)
        {
            // A negative result means obj sorts before the reference. Less(5) accepts 4 and
            // rejects 5.
            return DoComparison(obj) < 0;
        }
    }
}
