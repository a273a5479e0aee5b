/*
 * Condition that returns a fixed boolean chosen at construction, whatever value it is given.
 */
namespace Id.Common.Condition
{
    /// <summary>
    /// generic class for boolean constant condition
    /// </summary>
    /// <since>1.0</since>
    public abstract class AbstractConstantCondition<T> : AbstractEvaluable<T>
    {
        /// <summary>
        /// Subclasses can change the constant through the protected setter.
        /// </summary>
        public bool ConstantValue { get; protected set; }

        protected AbstractConstantCondition(bool val)
        {
            ConstantValue = val;
        }

        public override bool Evaluate(T obj)
        {
            return ConstantValue;
        }
    }
}
