/*
 * Gives each ptiersc record a uint key from NUMENR_XX and loads the active records that belong to
 * a set of CODTIE_TI codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
    public class ThirdContactManager : AbstractManager<ptiersc, uint>, IThirdContactManager
    {
        public override uint GetKey(ptiersc obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        /// <summary>
        /// ACTIVE_XX and membership in tiers are both filtered in the query; an empty tiers list
        /// gives an empty result.
        /// </summary>
        public async Task<IList<ptiersc>> GetContacts(ILanteNiaDal dal, IList<string> tiers)
        {
            // The cast throws if dal is not an IEfDal.
            return await ((IEfDal)dal).Context.Set<ptiersc>()
                .Where(x => x.ACTIVE_XX && tiers.Contains(x.CODTIE_TI))
                .Distinct()
                .ToListAsync();
        }
    }
}
