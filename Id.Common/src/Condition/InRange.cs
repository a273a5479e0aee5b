using Id.Common.Math;
using System;

namespace Id.Common.Condition
{
    /// <summary>
    /// condition class for comparison with a range interval [inf, sup]
    /// <example><code>
    /// condition.Evaluate(obj) means (lower &lt;=obj &lt;= upper)
    /// </code></example>
    /// </summary>
    /// <since>1.0</since>
    public class InRange<T> : AbstractEvaluable<T> where T : IComparable<T>
    {
        public IRange<T> ValidityRange { get; set; }

        public InRange() : this(null) { }

        public InRange(IRange<T> rge)
        {
            ValidityRange = rge;
        }

        public override bool Evaluate(T obj)
        {
            // With no range set this throws instead of returning false, so a missing setup is not
            // taken as invalid input.
            if (ValidityRange == null)
            {
                throw new EvaluationException("No range specified");
            }

            // For value types this never fires, and default(T), such as 0, is tested against the
            // range.
            if (obj == null)
            {
                throw new EvaluationException("No value to evaluate");
            }
            return ValidityRange.Contains(obj);
        }
    }
}
