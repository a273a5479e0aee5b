/*
 * Binds the generic manager to pcstfac records, keyed by their unsigned NUMENR_XX value.
 */
using CalreRex.Data.Entities.Manager.Stocks.Command;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Stocks.Command
{
    public class CommandFacturationManager : AbstractManager<pcstfac, uint>, ICommandFacturationManager
    {
        public override uint GetKey(pcstfac obj)
        {
            // A null entity maps to key 0 instead.
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
