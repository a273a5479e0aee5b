using System.Collections.Generic;

namespace Id.Common.Condition.Builder
{
    /// <summary>
    /// <p>interface for condition builder type (as files, or database)</p>
    ///<p>method build must be called to create list of conditions</p>
    /// <since>1.0</since>
    /// </summary>
    public interface IConditionBuilder<T>
    {
        /// <summary>
        /// Returns a fresh list each time it is called.
        /// </summary>
        IList<IEvaluable<T>> Build();
    }
}
