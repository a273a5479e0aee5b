/*
 * Base for every evaluable here; it supplies the holder overload on top of the abstract value
 * overload.
 */
using Id.Common.Condition.Holders;

namespace Id.Common.Condition
{
    /// <summary>
    /// basic abstract implementation for evaluable
    /// </summary>
    /// <since>1.0</since>
    public abstract class AbstractEvaluable<T> : IEvaluable<T>
    {
        protected AbstractEvaluable() { }

        public bool Evaluate(IValueHolder<T> holder)
        {
            // A null holder evaluates default(T) instead of throwing; that is null for reference
            // types.
            return holder != null ? Evaluate(holder.Value) : Evaluate((T)default);
        }

        public abstract bool Evaluate(T obj);
    }
}
