/*
 * Membership conditions that test whether a value matches any entry of a reference sequence. The
 * generic class uses a supplied IComparer<T>, or else the value's own IComparable<T>. The string
 * subclass replaces that default with ordinal String.Equals, which accepts null input instead of
 * throwing.
 */
using System;
using System.Collections.Generic;

namespace Id.Common.Condition
{
    /// <summary>
    /// condition class to check if a value can be found in a range of values
    /// </summary>
    /// <since>1.0</since>
    public class InValues<T> : AbstractEvaluable<T>
    {
        /// <summary>
        /// Protected so the string subclass can scan the same values with the same comparer.
        /// </summary>
        protected IEnumerable<T> values;
        protected IComparer<T> comparer;

        public InValues(IEnumerable<T> values) : this(values, null) { }

        public InValues(IEnumerable<T> values, IComparer<T> comp)
        {
            this.values = values;
            comparer = comp;
        }

        public override bool Evaluate(T obj)
        {
            if (values == null)
            {
                throw new EvaluationException("No reference values");
            }

            if (comparer == null)
            {
                // A null obj fails this pattern test and throws, as does any type without
                // IComparable<T>.
                if (obj is not IComparable<T> comparable)
                {
                    throw new EvaluationException("object is not comparable and no comparator specified");
                }
                // The sequence is enumerated on each call, so a lazy query reruns at every
                // evaluation. A match means CompareTo returns 0; for example, 1.0m matches 1.00m.
                foreach (var val in values)
                {
                    if (comparable.CompareTo(val) == 0)
                    {
                        return true;
                    }
                }
            }
            else
            {
                foreach (var val in values)
                {
                    // Arguments are passed as (obj, val), so the comparer always sees the
                    // evaluated value first.
                    if (comparer.Compare(obj, val) == 0)
                    {
                        return true;
                    }
                }
            }
            // An empty sequence gives false.
            return false;
        }
    }

    /// <summary>
    /// condition class to check if a value can be found in a range of values
    /// </summary>
    /// <since>1.0</since>
    public class InValues : InValues<string>
    {
        public InValues(IEnumerable<string> values) : base(values) { }

        public InValues(IEnumerable<string> values, IComparer<string> comp) : base(values, comp) { }

        public override bool Evaluate(string obj)
        {
            if (values == null)
            {
                throw new EvaluationException("No reference values");
            }

            // exact value
            if (comparer == null)
            {
                foreach (var item in values)
                {
                    // String.Equals is ordinal, case-sensitive and accepts null, so a null input
                    // matches a null entry and "a" does not match "A".
                    if (String.Equals(obj, item))
                    {
                        return true;
                    }
                }
            }
            else // using comparer
            {
                foreach (var item in values)
                {
                    // A comparer such as StringComparer.OrdinalIgnoreCase lets "a" match "A".
                    if (comparer.Compare(obj, item) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
