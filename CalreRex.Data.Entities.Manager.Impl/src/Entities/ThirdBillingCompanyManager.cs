/*
 * Loads ptiesop rows for a list of CODTIE_TI codes, keeping only rows whose CODSOC_SO is one of
 * the user's authorized companies or is empty. GetCompaniesByThirds returns the whole rows;
 * FilterByAccessRights applies the same filter and returns only the codes that pass.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Entities;

public class ThirdBillingCompanyManager : AbstractManager<ptiesop, uint>, IThirdBillingCompanyManager
{
    public override uint GetKey(ptiesop obj)
    {
        if (obj != null) return obj.NUMENR_XX;
        return 0;
    }

    /// <summary>
    /// Example: with ids [A, B] and rights [S1], rows A/S1 and B/"" are kept and A/S2 is dropped.
    /// </summary>
    public async Task<IList<ptiesop>> GetCompaniesByThirds(ILanteNiaDal dal, IList<string> id, UserContext context)
    {
        var entityRights = new EntityRights(dal, context);
        // The authorized list is loaded first because the query uses it as a Contains filter.
        var societes = await entityRights.GetAuthorizedCompanies();
        //Récupération des sociétés de facturation
        var companies = await ((IEfDal)dal).Context.Set<ptiesop>()
            .Where(x => id.Contains(x.CODTIE_TI) && (societes.Contains(x.CODSOC_SO) || x.CODSOC_SO.Equals("")))
            .ToListAsync();
        return companies;
    }

    /// <summary>
    /// Distinct turns a code that passes through several companies into one entry, so the result
    /// can be shorter than id.
    /// </summary>
    public async Task<IList<string>> FilterByAccessRights(ILanteNiaDal dal, IList<string> id, UserContext context)
    {
        var entityRights = new EntityRights(dal, context);
        var societes = await entityRights.GetAuthorizedCompanies();
        //Récupération des sociétés de facturation
        var data = await ((IEfDal)dal).Context.Set<ptiesop>()
            .Where(x => id.Contains(x.CODTIE_TI) && (societes.Contains(x.CODSOC_SO) || x.CODSOC_SO.Equals("")))
            .Select(x => x.CODTIE_TI)
            .Distinct()
            .ToListAsync();
        return data;
    }

}
