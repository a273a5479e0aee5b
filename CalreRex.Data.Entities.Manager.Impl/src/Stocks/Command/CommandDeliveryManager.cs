/*
 * Binds the generic manager to pcstliv records, keyed by their unsigned NUMENR_XX value.
 */
using CalreRex.Data.Entities.Manager.Stocks.Command;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Stocks.Command
{
    public class CommandDeliveryManager:AbstractManager<pcstliv, uint>, ICommandDeliveryManager
    {
        public override uint GetKey(pcstliv obj)
        {
            // A null entity maps to key 0.
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
