/*
 * Binds the generic manager to pcstcmp records, keyed by their unsigned NUMENR_XX value.
 */
using CalreRex.Data.Entities.Manager.Stocks.Command;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Stocks.Command
{
    public class CommandComponentManager:AbstractManager<pcstcmp, uint>, ICommandComponentManager
    {
        public override uint GetKey(pcstcmp obj)
        {
            // A null entity maps to key 0 instead.
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
