using System.Collections;

namespace Id.Common.Condition
{
    /// <summary>
    ///<p>implementation of a condition class for comparison (==)</p>
    ///<example><code>
    /// condition.Evaluate(obj) means (obj == ref)
    /// </code></example>
    /// <since>1.0</since>
    /// </summary>
    public class Equals<T> : AbstractComparisonCondition<T>
    {
        public Equals() : this(default(T)) { }

        public Equals(T refValue) : this(refValue, null) { }

        public Equals(T refValue, IComparer comp) : base(refValue, comp) { }

        public override bool Evaluate(T obj)
        {
            // Equality is taken from a comparison of 0, so it follows CompareTo or the comparer
            // and not Equals.
            return DoComparison(obj) == 0;
        }
    }
}
