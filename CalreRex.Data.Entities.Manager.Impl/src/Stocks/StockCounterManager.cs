/*
 * Manages pcptstk counter rows keyed by NUMENR_XX, and increments a counter's value when a query
 * matches exactly one row.
 */
using System;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Stocks;

public class StockCounterManager 
    : AbstractManager<pcptstk, uint>, IStockCounterManager
{
    /// <summary>PK pcptstk = NUMENR_XX (uint).</summary>
    public override uint GetKey(pcptstk obj) => obj?.NUMENR_XX ?? 0;

    public async Task IncrementCounter(ILanteNiaDal dal, FindOptions options)
    {
        var efDal = (IEfDal)dal;
        var lstCounter = await GetAllAsync(dal, options);

        // Zero or several matches leave every counter untouched; the increment changes only the
        // loaded entity's value.
        if (lstCounter != null && lstCounter.Count == 1)
        {
            lstCounter[0].VALCPT_CS++;
        }
    }

}
