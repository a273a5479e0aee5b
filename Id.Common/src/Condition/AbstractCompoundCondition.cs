/*
 * Base for and/or/not/xor conditions. Nested conditions are kept in a list, added or removed
 * fluently, and exposed by enumeration so subclasses can loop over this. Having Add plus
 * IEnumerable also lets callers fill one with collection initializer syntax.
 */
using System.Collections;
using System.Collections.Generic;

namespace Id.Common.Condition
{
    /// <summary>
    /// <p>generic base class for compound conditions (Or, And, Not)</p>
    /// <since>1.0</since>
    /// </summary>
    public abstract class AbstractCompoundCondition<T> : AbstractEvaluable<T>, ICompoundCondition<T>, IEnumerable<IEvaluable<T>>
    {
        private IList<IEvaluable<T>> conditions;

        protected AbstractCompoundCondition()
        {
            conditions = new List<IEvaluable<T>>();
        }

        public ICompoundCondition<T> Add(IEvaluable<T> cond)
        {
            conditions.Add(cond);
            return this;
        }

        public ICompoundCondition<T> Remove(IEvaluable<T> cond)
        {
            // Only the first matching entry is removed; a condition added twice remains once.
            conditions.Remove(cond);
            return this;
        }

        public int Count()
        {
            return conditions.Count;
        }

        public IEnumerator<IEvaluable<T>> GetEnumerator()
        {
            // This lazily iterates the live list, so changing the list during enumeration makes
            // the List enumerator throw.
            foreach (var condition in conditions)
            {
                yield return condition;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
