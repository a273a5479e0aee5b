/*
 * Declares async lookups of active PaletteCriteria for a year, for one identifier or many at once.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public interface IPaletteCriteriaHeaderManager : IManager<pmcuecq, uint>
{
    Task<PaletteCriteria> GetActiveCriteria(ILanteNiaDal dal, string year, string idt);

    /// <summary>
    /// The batch overload returns a dictionary keyed by string, at most one entry per key.
    /// </summary>
    Task<IDictionary<string, PaletteCriteria>> GetActiveCriteria(ILanteNiaDal dal, string year, IList<string> identifiers);
}
