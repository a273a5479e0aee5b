/*
 * Specializes AbstractManager for ptypmos records and supplies only the uint key, taken from
 * NUMENR_XX.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Stocks;
using BriroDor.EntityFramework.Base;


namespace CalreRex.Data.Entities.Manager.Impl.Stocks
{

    
    public class StockModelTypeManager : AbstractManager<ptypmos, uint>, IStockModelTypeManager
    {


        public override uint GetKey(ptypmos obj) => obj?.NUMENR_XX ?? 0;

    }


}
