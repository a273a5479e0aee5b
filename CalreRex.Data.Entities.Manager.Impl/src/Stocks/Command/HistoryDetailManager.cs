/*
 * Data manager for phiscsd records, keyed by their unsigned NUMENR_XX value.
 */
using CalreRex.Data.Entities.Manager.Stocks.Command;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Stocks.Command
{
    /// <inheritdoc cref="IHistoryDetailManager" />
    public class HistoryDetailManager : AbstractManager<phiscsd, uint>, IHistoryDetailManager
    {
        /// <summary>
        /// A null record maps to key 0.
        /// </summary>
        public override uint GetKey(phiscsd? obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
