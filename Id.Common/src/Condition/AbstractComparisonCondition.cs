/*
 * Base for relational conditions. DoComparison compares the evaluated value against a reference
 * read from a holder and returns a sign, which subclasses test against zero. An explicit IComparer
 * takes precedence. Without one, enums use Enum.CompareTo and every other type must implement
 * IComparable<T>.
 */
using Id.Common.Condition.Holders;
using System;
using System.Collections;

namespace Id.Common.Condition
{
    /// <summary>
    ///<p>generic base class for all binary comparison like condition</p>
    ///<p>it hold a reference that will be as left operand</p>
    ///<p>it employ an IComparer object to achieve comparisons (n/a when eligible to IComparable)</p>
    /// <since>1.0</since>
    /// </summary>
    public abstract class AbstractComparisonCondition<T> : AbstractEvaluable<T>, IComparisonCondition<T>
    {
        public IComparer Comparator { get; set; }
        private IValueHolder<T> reference;

        protected AbstractComparisonCondition(T refValue) : this(refValue, null)
        {
        }

        protected AbstractComparisonCondition(T refValue, IComparer comp)
        {
            // The reference is always held through a holder, so both setters and the constructor
            // share one path.
            reference = new IdentityHolder<T>(refValue);
            Comparator = comp;
        }

        public void SetReference(T refValue)
        {
            SetReference(new IdentityHolder<T>(refValue));
        }

        public void SetReference(IValueHolder<T> refValue)
        {
            reference = refValue;
        }

        protected virtual int DoComparison(T obj)
        {
            try
            {
                // The holder is read on every call, so a holder whose value changes is seen at
                // each evaluation.
                var refObj = reference.Value;
                int result = 0;
                if (Comparator == null)
                {
                    if (typeof(T).IsEnum)
                    {
                        // Enums go through the non-generic Enum.CompareTo because they don't
                        // implement IComparable<T>.
                        return ((Enum)(object)obj).CompareTo((Enum)(object)refObj);
                    }
                    if (obj is not IComparable<T> comparable)
                    {
                        throw new EvaluationException("reference is not comparable and no comparator specified");
                    }
                    // The order is obj against reference: obj 5 with reference 3 gives a positive
                    // result, so Greater is true and Less false. A null obj fails the pattern test
                    // above and throws.
                    result = comparable.CompareTo(refObj);
                }
                else
                {
                    result = Comparator.Compare(obj, refObj);
                }
                return result;
            }
            catch (Exception ex)
            {
                // Every exception from this block is wrapped in a new EvaluationException,
                // including the one thrown above, so the original always sits in InnerException.
                throw new EvaluationException("Exception failed", ex);
            }
        }
    }
}
