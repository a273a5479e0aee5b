/*
 * Declares async reads of HarvestTeamComposition headers (pseqent), either one by identifier or
 * many through a filter.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public interface IHarvestTeamCompositionHeaderManager : IManager<pseqent, uint>
{
    /// <summary>
    /// Not declared nullable, unlike lookups elsewhere that return T?.
    /// </summary>
    Task<HarvestTeamComposition> GetHarvestTeamComposition(ILanteNiaDal dal, string identifier);

    Task<IEnumerable<HarvestTeamComposition>> GetAllHarvestTeamCompositions(ILanteNiaDal dal,
        HarvestTeamCompositionFilter filter);
}
