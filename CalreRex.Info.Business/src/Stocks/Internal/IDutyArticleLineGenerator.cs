/*
 * Computes duty article lines for a stock command; the current command is optional and defaults to
 * null.
 */
using System.Threading.Tasks;
using CalreRex.Info.Model.Stocks.Command;

namespace CalreRex.Info.Business.Stocks.Internal
{
    internal interface IDutyArticleLineGenerator
    {
        Task ComputeLines(StockCommandInfo command, StockCommandInfo current = null);
    }
}
