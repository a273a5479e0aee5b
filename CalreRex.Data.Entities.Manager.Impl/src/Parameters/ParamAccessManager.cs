/*
 * Reads access rows of type "U" that belong to the context's user or to the "@" wildcard code, for
 * one data kind: "SOC", "CNT" or "EQP". The Get methods list those rows. The Filter methods narrow
 * a list of ids to the codes those rows grant. IsTeamAllowed checks a single team. Contexts whose
 * Level is not User skip filtering entirely and get every id or true.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Core;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Parameters;

public class ParamAccessManager : AbstractManager<pparacc, uint>, IParamAccessManager
{
    public override uint GetKey(pparacc obj) => obj?.NUMENR_XX ?? 0;

    private async Task<IList<pparacc>> GetRights(ILanteNiaDal dal, UserContext context, string kind) => await GetQueryable(dal, context, kind).ToListAsync();

    /// <summary>
    /// Shared predicate: access type "U", the owner is the user or "@", and the data kind matches.
    /// </summary>
    private IQueryable<pparacc> GetQueryable(ILanteNiaDal dal, UserContext context, string kind) => ((IEfDal)dal).Context.Set<pparacc>()
        .Where(x => x.TYPACC_AC.Equals("U") && (x.CODACC_AC.Equals(context.User) || x.CODACC_AC.Equals("@")) && x.TYPDON_AC.Equals(kind));

    public async Task<IList<pparacc>> GetCompanyRights(ILanteNiaDal dal, UserContext context) => await GetRights(dal, context, "SOC");

    public async Task<IList<pparacc>> GetCenterRights(ILanteNiaDal dal, UserContext context) => await GetRights(dal, context, "CNT");

    public async Task<IList<pparacc>> GetHarvestTeams(ILanteNiaDal dal, UserContext context) => await GetRights(dal, context, "EQP");

    private async Task<IList<string>> Filter(ILanteNiaDal dal, IList<string> ids, UserContext context, string kind)
    {
        // Not a user -> no filter
        if (context.Level != UserLevel.User)
            return ids;

        // This repeats GetQueryable's predicate and keeps only the granted data codes.
        var w = await ((IEfDal)dal).Context.Set<pparacc>()
            .Where(x => x.TYPACC_AC.Equals("U") && (x.CODACC_AC.Equals(context.User) || x.CODACC_AC.Equals("@")) && x.TYPDON_AC.Equals(kind))
            .Select(x => x.CODDON_AC)
            .ToListAsync();
        // All items authorized
        if (w.Contains("@"))
            return ids;

        // Intersect keeps the order of ids and drops duplicates, so ids [A, B, A] with grants [A]
        // give [A]. No grants at all yield an empty list.
        return ids.Intersect(w).ToList();
    }

    public async Task<IList<string>> FilterCompanies(ILanteNiaDal dal, IList<string> ids, UserContext context) => await Filter(dal, ids, context, "SOC");

    public async Task<IList<string>> FilterCenters(ILanteNiaDal dal, IList<string> ids, UserContext context) => await Filter(dal, ids, context, "CNT");

    public async Task<IList<string>> FilterHarvestTeams(ILanteNiaDal dal, IList<string> ids, UserContext context) => await Filter(dal, ids, context, "EQP");

    public async Task<bool> IsTeamAllowed(ILanteNiaDal dal, string team, UserContext context)
    {
        // Not a user -> no filter
        if (context.Level != UserLevel.User)
            return true;
        
        // True when any granted row names the team itself or the "@" code that grants every team.
        return await GetQueryable(dal, context, "EQP")
            .Where(x => x.CODDON_AC.Equals(team) || x.CODDON_AC.Equals("@"))
            .FirstOrDefaultAsync()
            .ContinueWith(task => task.Result != null);
    }
}
