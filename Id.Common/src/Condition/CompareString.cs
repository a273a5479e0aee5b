/*
 * Equality condition between the input and a reference string, compared ordinally either with or
 * without case. A null on either side raises EvaluationException instead of producing a result.
 */
using System;

namespace Id.Common.Condition
{
    /// <summary>
    ///<p>class for character based comparison</p>
    /// <since>1.0</since>
    /// </summary>
    public class CompareString : AbstractCompareStringCondition
    {
        public CompareString() : this(null) { }

        public CompareString(String str) : this(str, true) { }

        public CompareString(String str, bool cs) : base(str, cs) { }

        public override bool Evaluate(string obj)
        {
            // The reference is read on each evaluation, so a holder whose value changes, such as
            // an environment variable, is followed.
            String localObj = GetReference().Value;

            if (localObj == null)
            {
                throw new EvaluationException("Miss reference string for evaluation");
            }

            if (obj == null)
            {
                throw new EvaluationException("Evaluated value is null");
            }

            // With IsCaseSensitive off, "Abc" equals "aBC".
            return IsCaseSensitive ? localObj.Equals(obj) : localObj.Equals(obj, StringComparison.OrdinalIgnoreCase);
        }
    }
}
