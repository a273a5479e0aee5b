/*
 * Manages gtiersc rows keyed by NUMENR_XX, with 0 for a null row, and lists the rows for one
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
    public class ThirdContactManager : AbstractManager<gtiersc, uint>, IThirdContactManager
    {
        /// <summary>
        /// Sorts by ORDRES_XX, then by NUMCNT_TI, so rows that share an ORDRES_XX value still come
        /// back in a repeatable order; the dal must implement IEfDal or the cast throws.
        /// </summary>
        public async Task<IList<gtiersc>> GetContacts(ILanteNiaDal dal, string codeTiers)
        {
            return await ((IEfDal) dal).Context.Set<gtiersc>()
                .Where(c => c.CODTIE_TI.Equals(codeTiers))
                .OrderBy(c => c.ORDRES_XX)
                .ThenBy(c => c.NUMCNT_TI)
                .ToListAsync();
        }

        public override uint GetKey(gtiersc obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
