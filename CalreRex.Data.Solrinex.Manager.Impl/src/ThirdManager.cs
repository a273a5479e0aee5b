/*
 * Queries third records (gtiersp). It returns active prospects, thirds whose codes are in a given
 * list, or only the codes of thirds chosen by FindOptions through the base CreateQueryable.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Solrinex.Model;
using System.Threading.Tasks;
using System.Collections.Generic;
using Id.Common.Query;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager.Impl;

public class ThirdManager : AbstractManager<gtiersp, uint>, IThirdManager
{
    public override uint GetKey(gtiersp obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
    /// <summary>
    /// Both PROSPE_TI and TACTIF_TI must be true, so inactive prospects are excluded.
    /// </summary>
    public async Task<IList<gtiersp>> GetProspects(ILanteNiaDal dal)
    {
            return await ((IEfDal)dal).Context.Set<gtiersp>()
                .Where(x => x.PROSPE_TI == true && x.TACTIF_TI == true)
                .Distinct()
                .ToListAsync();
    }
    /// <summary>
    /// EF Core translates the list into an IN clause, so an empty list returns an empty result.
    /// </summary>
    public async Task<IList<gtiersp>> GetThirdsByCodes(ILanteNiaDal dal, IList<string> id)
    {
            return await ((IEfDal)dal).Context.Set<gtiersp>()
                .Where(x => id.Contains(x.CODTIE_TI))
                .Distinct()
                .ToListAsync();
    }
    public async Task<IList<string>> GetThirdsCodes(ILanteNiaDal dal, FindOptions options)
    {
        // The projection reads only CODTIE_TI from the filtered query.
        return  await CreateQueryable(dal, options, true).Select(x => x.CODTIE_TI).ToListAsync();
    }
}
