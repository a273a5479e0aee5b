/*
 * Base for string conditions that compare input against a reference string kept in a value holder,
 * with a case-sensitivity switch. Subclasses read the reference through GetReference when they
 * evaluate.
 */
using Id.Common.Condition.Holders;

namespace Id.Common.Condition
{
    public abstract class AbstractCompareStringCondition : AbstractEvaluable<string>
    {
        private IValueHolder<string> reference;
        public virtual bool IsCaseSensitive { get; set; }

        /// <summary>
        /// The parameterless form leaves a null reference and turns case sensitivity on.
        /// </summary>
        protected AbstractCompareStringCondition() : this(null) { }

        protected AbstractCompareStringCondition(string str) : this(str, true) { }

        protected AbstractCompareStringCondition(string str, bool cs)
        {
            SetReference(str);
            IsCaseSensitive = cs;
        }

        public virtual void SetReference(string refValue)
        {
            // A literal string is wrapped in an IdentityHolder, so both overloads end in the
            // holder form, which subclasses override to react to changes.
            SetReference(new IdentityHolder<string>(refValue));
        }

        public virtual void SetReference(IValueHolder<string> refValue)
        {
            reference = refValue;
        }

        public IValueHolder<string> GetReference()
        {
            return reference;
        }
    }
}
