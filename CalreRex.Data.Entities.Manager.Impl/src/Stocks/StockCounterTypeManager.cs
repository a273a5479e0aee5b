/*
 * Looks up a ptypcsk row in two steps: it matches the model code against CODTYP_TM first, and only
 * if that fails it matches the nature against CODTYP_CS. GetKey reads NUMENR_XX.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;
using BriroDor;
using BriroDor.Base;
using BriroDor.EntityFramework;
using BriroDor.EntityFramework.Base;
using BriroDor.Tools;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Stocks
{
    public class StockCounterTypeManager: AbstractManager<ptypcsk, uint>, IStockCounterTypeManager
    {
        public async Task<ptypcsk?> DetermineType(ILanteNiaDal dal, string nature, string model)
        {
            IEfDal iEfDal = dal as IEfDal;

            ptypcsk? res;

            // A null or empty model skips the first query, so only the nature decides the result.
            if (!String.IsNullOrEmpty(model))
            {
                res = await iEfDal.Context.Set<ptypcsk>().FirstOrDefaultAsync(s => s.CODTYP_TM.Equals(model));
                if (res != null)
                {
                    return res;
                }
            }

            // Reached when the model is empty or has no CODTYP_TM match. Null here means neither
            // code matched.
            res = await iEfDal.Context.Set<ptypcsk>().FirstOrDefaultAsync(s=>s.CODTYP_CS.Equals(nature));

            return res;
        }

        public override uint GetKey(ptypcsk obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
