/*
 * Binds the generic manager to pcstart records, keyed by their unsigned NUMENR_XX value.
 */
using CalreRex.Data.Entities.Manager.Stocks.Command;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Stocks.Command
{
    public class CommandArticleManager:AbstractManager<pcstart, uint>, ICommandArticleManager
    {
        public override uint GetKey(pcstart obj)
        {
            // A null entity maps to key 0.
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
