/*
 * Base for string validations. It applies shared null handling and optional trimming, then
 * delegates to a subclass's DoEvaluation.
 */
namespace Id.Common.Condition
{
    /// <summary>
    /// base class for string checks condition (equals, length constraints, patterns)
    /// </summary>
    /// <since>1.0</since>
    public abstract class AbstractStringCheck : AbstractEvaluable<string>, IStringCheck
    {
        public bool IsNullAccepted { get; set; }
        public bool IsTrim { get; set; }

        protected abstract bool DoEvaluation(string str);

        protected AbstractStringCheck() : this(false, false) { }

        protected AbstractStringCheck(bool nullAccepted, bool trim)
        {
            IsNullAccepted = nullAccepted;
            IsTrim = trim;
        }

        public override bool Evaluate(string obj)
        {
            // Null never reaches DoEvaluation; it yields IsNullAccepted directly, so subclasses
            // can assume a non-null string.
            if (obj == null)
            {
                return IsNullAccepted;
            }

            var localObj = obj;

            if (IsTrim)
            {
                // Leading and trailing whitespace is removed, so with IsTrim set " 42 " is checked
                // as "42".
                localObj = localObj.Trim();
            }

            return DoEvaluation(localObj);
        }
    }
}
