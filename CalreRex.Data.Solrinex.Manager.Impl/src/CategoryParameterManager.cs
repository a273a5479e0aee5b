/*
 * Manages gparcat rows keyed by NUMENR_XX, with 0 for a null row, and lists the rows for one
 * CODDON_GT value.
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
    public class CategoryParameterManager : AbstractManager<gparcat, uint>, ICategoryParameterManager
    {
        public override uint GetKey(gparcat obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        /// <summary>
        /// The dal must implement IEfDal or the cast throws; an empty list comes back when no
        /// CODDON_GT value equals the category.
        /// </summary>
        public async Task<IList<gparcat>> GetListParCat(ILanteNiaDal dal, string category)
        {
            return await ((IEfDal) dal).Context.Set<gparcat>().Where(parcat =>
                parcat.CODDON_GT.Equals(category)).ToListAsync();
        }
    }
}
