using System.Collections;

namespace Id.Common.Condition
{
    /// <summary>
    ///<p>implementation of a condition class for comparison (!=)</p>
    ///<example><code>
    /// condition.Evaluate(obj) means (obj != ref)
    /// </code></example>
    /// <since>1.0</since>
    /// </summary>
    public class Different<T> : AbstractComparisonCondition<T>
    {
        /// <summary>
        /// The reference is default(T). For reference types a null reference then meets a null
        /// comparer, which throws unless a comparer is set.
        /// </summary>
        public Different() : this(default(T)) { }

        public Different(T refValue) : this(refValue, null) { }

        public Different(T refValue, IComparer comp) : base(refValue, comp) { }

        public override bool Evaluate(T obj)
        {
            // When no comparer is given, "different" follows CompareTo and not Equals.
            return DoComparison(obj) != 0;
        }
    }
}
