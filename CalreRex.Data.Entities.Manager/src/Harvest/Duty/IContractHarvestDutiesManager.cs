/*
 * Declares async queries returning HarvestDuties for a list of thirds and a year, scoped by a
 * UserContext.
 */
using System.Collections.Generic;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Duty;

public interface IContractHarvestDutiesManager : IManager<pdrcont, uint>
{
    Task<IList<HarvestDuties>> GetDutiesByHarvester(ILanteNiaDal dal, IList<string> thirds, string year, UserContext context);

    /// <summary>
    /// The parameter named third is a list, just as in GetDutiesByHarvester.
    /// </summary>
    Task<IList<HarvestDuties>> GetDutiesByPress(ILanteNiaDal dal, IList<string> third, string year, UserContext context);
}
