/*
 * Contract for conditions: evaluate a value either directly or through a value holder.
 */
using Id.Common.Condition.Holders;

namespace Id.Common.Condition
{
    /// <summary>
    /// <since>1.0</since>
    /// </summary>
    public interface IEvaluable<T>
    {
        public bool Evaluate(T obj);

        public bool Evaluate(IValueHolder<T> holder);
    }
}
