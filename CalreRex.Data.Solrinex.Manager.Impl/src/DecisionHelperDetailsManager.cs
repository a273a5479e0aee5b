/*
 * Manages gdecisde rows keyed by NUMENR_XX, with 0 for a null row, and fetches the rows for one
 * decision type, number and parameter code.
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
    public class DecisionHelperDetailsManager : AbstractManager<gdecisde, uint>, IDecisionHelperDetailsManager
    {
        public override uint GetKey(gdecisde obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        /// <summary>
        /// A row is returned only when all three fields equal the arguments; the dal must implement
        /// IEfDal or the cast throws, and no match gives an empty list.
        /// </summary>
        public async Task<IList<gdecisde>> GetDetails(ILanteNiaDal dal, string type, string number, string code)
        {
            return await ((IEfDal)dal).Context.Set<gdecisde>().Where(x =>
                    x.TYPDEC_DC == type && x.NUMDEC_DC == number && x.TYPPAR_DD == code)
                .ToListAsync();
        }
    }
}
