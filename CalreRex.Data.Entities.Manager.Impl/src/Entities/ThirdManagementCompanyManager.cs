/*
 * Loads plivsoc rows for a list of CODTIE_TI codes, keeping only rows whose CODSOC_SO is one of
 * the user's authorized companies or is empty. GetCompaniesByThirds returns the rows and
 * FilterByAccessRights returns the distinct codes that pass.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Entities;

public class ThirdManagementCompanyManager : AbstractManager<plivsoc, uint>, IThirdManagementCompanyManager
{
    public override uint GetKey(plivsoc obj)
    {
        if (obj != null) return obj.NUMENR_XX;
        return 0;
    }

    /// <summary>
    /// Example: with ids [A] and rights [S1], rows A/S1 and A/"" are kept and A/S2 is dropped.
    /// </summary>
    public async Task<IList<plivsoc>> GetCompaniesByThirds(ILanteNiaDal dal, IList<string> id, UserContext context)
    {
        var entityRights = new EntityRights(dal, context);
        // Each call builds a fresh EntityRights and awaits the company list before running its own
        // query.
        var societes = await entityRights.GetAuthorizedCompanies();
        //Récupération des sociétés de gestion
        var companies = await ((IEfDal)dal).Context.Set<plivsoc>()
            .Where(x => id.Contains(x.CODTIE_TI) && (societes.Contains(x.CODSOC_SO) || x.CODSOC_SO.Equals("")))
            .ToListAsync();
        return companies;
    }

    /// <summary>
    /// Codes with no row in an authorized or empty company are left out, and repeated codes appear
    /// only once.
    /// </summary>
    public async Task<IList<string>> FilterByAccessRights(ILanteNiaDal dal, IList<string> id, UserContext context)
    {
        var entityRights = new EntityRights(dal, context);
        // The cast to IEfDal below throws if dal does not implement it.
        var societes = await entityRights.GetAuthorizedCompanies();
        //Récupération des sociétés de gestion
        var data = await ((IEfDal)dal).Context.Set<plivsoc>()
            .Where(x => id.Contains(x.CODTIE_TI) && (societes.Contains(x.CODSOC_SO) || x.CODSOC_SO.Equals("")))
            .Select(x => x.CODTIE_TI)
            .Distinct()
            .ToListAsync();
        return data;
    }

}
