/*
 * Manages preplps rows keyed by NUMENR_XX and uses the inherited AbstractManager behaviour for
 * everything else.
 */
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Stocks;

public class PassTicketManager 
    : AbstractManager<preplps, uint>, CalreRex.Data.Entities.Manager.Stocks.IPassTicketManager
{
    /// <summary>PK preplps = NUMENR_XX (uint).</summary>
    public override uint GetKey(preplps obj) => obj?.NUMENR_XX ?? 0;
}
