using System;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Tools
{
    /// <summary>
    /// Expose result calculation on grid
    /// </summary>
    public interface ICalculationGridEvaluator<TGrid,TData, TResult>
    {
        /// <summary>
        /// Read Item1 before using Item2, since the bool qualifies the returned result.
        /// </summary>
        Task<Tuple<bool, TResult>> GetValue(TData data);
    }
}
