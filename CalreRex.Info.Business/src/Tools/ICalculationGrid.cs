using System.Collections.Generic;

namespace CalreRex.Info.Business.Tools
{
    /// <summary>
    /// Generics calculation grid
    /// </summary>
    public interface ICalculationGrid<TData, TResult>
    {
        /// <summary>
        /// Criteria are returned as strings in an indexed IList.
        /// </summary>
        IList<string> GetCriteria();
    }
}
