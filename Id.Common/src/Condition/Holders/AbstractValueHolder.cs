/*
 * Holder that stores a value given at construction; subclasses can replace it through the
 * protected setter.
 */
namespace Id.Common.Condition.Holders
{
    /// <summary>
    /// <since>1.0</since>
    /// </summary>
    public class AbstractValueHolder<T> : IValueHolder<T>
    {
        public T Value { get; protected set; }

        protected AbstractValueHolder() : this(default) { }

        public AbstractValueHolder(T val)
        {
            Value = val;
        }
    }
}
