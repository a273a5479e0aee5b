/*
 * Manages gtiersa rows keyed by NUMENR_XX, with 0 for a null row, and lists the rows for one
 * CODTIE_TI value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Solrinex.Manager.Impl
{
    public class ThirdAddressManager : AbstractManager<gtiersa, uint>, IThirdAddressManager
    {
        /// <summary>
        /// Sorts by ORDRES_XX, then by NUMADR_TI, so rows that share an ORDRES_XX value still come
        /// back in a repeatable order; the dal must implement IEfDal or the cast throws.
        /// </summary>
        public async Task<IList<gtiersa>> GetThirdAddresses(ILanteNiaDal dal, string third)
        {
            return await ((IEfDal) dal).Context.Set<gtiersa>()
                .Where(a => a.CODTIE_TI.Equals(third))
                .OrderBy(a => a.ORDRES_XX)
                .ThenBy(a => a.NUMADR_TI)
                .ToListAsync();
        }

        public override uint GetKey(gtiersa obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
