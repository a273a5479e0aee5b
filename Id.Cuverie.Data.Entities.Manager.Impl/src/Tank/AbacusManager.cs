/*
 * Manages cuvabaq rows through the shared Entity Framework manager base and adds a query that
 * returns every row attached to one tank code.
 */
using AbstractEf = BriroDor.EntityFramework.Base.AbstractManager<Id.Cuverie.Data.Entities.Model.cuvabaq, uint>;

using Id.Common.Base;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading.Tasks;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Tank
{
    public class AbacusManager : AbstractEf, IAbacusManager
    {
        public override uint GetKey(cuvabaq obj)
        {
            return obj != null ? obj.NUMENR_XX : 0;
        }
        public async Task<IList<cuvabaq>> GetByTank(ILanteNiaDal dal, string code)
        {
            // The filter runs in the database; an unmatched code yields an empty list, not null.
            var set = ((IEfDal)dal).Context.Set<cuvabaq>()
                .Where(x => x.CODCUV_CU == code);
            return await set.ToListAsync();
        }


    }
}
