/*
 * Contract for a generator of stock movements, run by one parameterless Generate call.
 */
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Stocks.Generators
{
    public interface IStockMovementGenerator
    {
        Task Generate();
    }
}
