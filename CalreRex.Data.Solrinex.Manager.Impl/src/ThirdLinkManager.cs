/*
 * Queries gtiersl link rows for one third code, matched on CODTIE_TI. It returns either whole rows
 * or the distinct TYPTIE_TL type values, and keys rows by NUMENR_XX.
 */
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Solrinex.Model;
using System.Threading.Tasks;
using BriroDor.Base;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Solrinex.Manager.Impl;

public class ThirdLinkManager : AbstractManager<gtiersl, uint>, IThirdLinkManager
{

    public override uint GetKey(gtiersl obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    public async Task<IList<gtiersl>> GetLinks(ILanteNiaDal dal, string code)
    {
            return await ((IEfDal)dal).Context.Set<gtiersl>()
                .Where(x => x.CODTIE_TI.Equals(code))
                .Distinct()
                .ToListAsync();
    }
    /// <summary>
    /// Distinct runs after the projection, so a type linked to the third several times is returned
    /// only once.
    /// </summary>
    public async Task<IList<string>> GetTypes(ILanteNiaDal dal, string code)
    {
        return await ((IEfDal)dal).Context.Set<gtiersl>()
            .Where(x => x.CODTIE_TI.Equals(code))
            .Select(x => x.TYPTIE_TL)
            .Distinct()
            .ToListAsync();
    }
}
