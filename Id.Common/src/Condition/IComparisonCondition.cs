using Id.Common.Condition.Holders;
using System.Collections;

namespace Id.Common.Condition
{
    /// <summary>
    /// <p>
    ///interface intended to provide generic capacities to any comparison like conditions
    ///</p>
    /// <since>1.0</since>
    /// </summary>
    public interface IComparisonCondition<T> : IEvaluable<T>
    {
        /// <summary>
        /// Property for comparison operations
        /// </summary>
        public IComparer Comparator { get; set; }

        /// <summary>
        /// Set the reference value to be used in evaluation
        /// </summary>
        public void SetReference(T refValue);

        /// <summary>
        /// set the value holder to be used in evaluation
        /// </summary>
        public void SetReference(IValueHolder<T> refValue);
    }
}
