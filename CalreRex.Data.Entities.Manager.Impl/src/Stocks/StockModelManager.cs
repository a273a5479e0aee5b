/*
 * Fetches one pmodstk row selected by the predicate built from stockModelPk, joins it to its
 * ptypmos row on CODTYP_TM, and returns the pair as ModelData. GetKey reads NUMENR_XX.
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
    public class StockModelManager: AbstractManager<pmodstk, uint>, IStockModelManager
    {
        public async Task<ModelData?> GetByCodeWithInfos(ILanteNiaDal dal, StockModelPk stockModelPk)
        {
            IEfDal iEfDal = dal as IEfDal;

            // Being an inner join, a model with no ptypmos row for its CODTYP_TM is dropped,
            // giving null just as when no model matches.
            return await iEfDal.Context.Set<pmodstk>().Where(stockModelPk.ToPredicate()).Join(iEfDal.Context.Set<ptypmos>(), m => m.CODTYP_TM, t => t.CODTYP_TM, (m, t) => new { Model = m, Type = t }).Select(x => new ModelData(x.Model, x.Type))
                .FirstOrDefaultAsync();
        }

        public override uint GetKey(pmodstk obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
