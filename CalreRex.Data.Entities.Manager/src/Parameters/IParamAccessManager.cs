/*
 * Declares async access-right queries over pparacc, all scoped by a UserContext: listing company,
 * center and harvest team rights, filtering identifier lists against them, and checking a single
 * team.
 */
using System.Collections.Generic;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Parameters;

public interface IParamAccessManager : IManager<pparacc, uint>
{
    Task<IList<pparacc>> GetCompanyRights(ILanteNiaDal dal, UserContext context);
    
    Task<IList<pparacc>> GetCenterRights(ILanteNiaDal dal, UserContext context);

    Task<IList<pparacc>> GetHarvestTeams(ILanteNiaDal dal, UserContext context);

    /// <summary>
    /// The Filter methods take candidate ids and return strings; their types suggest the result is
    /// drawn from the ids passed in.
    /// </summary>
    Task<IList<string>> FilterCompanies(ILanteNiaDal dal, IList<string> ids, UserContext context);

    Task<IList<string>> FilterCenters(ILanteNiaDal dal, IList<string> ids, UserContext context);

    Task<IList<string>> FilterHarvestTeams(ILanteNiaDal dal, IList<string> ids, UserContext context);

    /// <summary>
    /// Single-team check returning a bool, where FilterHarvestTeams works on a list.
    /// </summary>
    Task<bool> IsTeamAllowed(ILanteNiaDal dal, string team, UserContext context);
}
