using System.Collections;
using System.Collections.Generic;

namespace Id.Common.Collections
{
    /// <summary>
    /// Base decorator class for iterator that may come from enumerable class
    /// </summary>
    public abstract class AbstractDecoratorIterator<T> : IEnumerable<T>
    {
        /// <summary>
        /// The wrapped source. It may be null, and subclasses decide how to iterate it.
        /// </summary>
        protected IEnumerable<T> enumerable;

        protected AbstractDecoratorIterator(IEnumerable<T> enumerable)
        {
            this.enumerable = enumerable;
        }

        public abstract IEnumerator<T> GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
