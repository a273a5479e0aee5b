/*
 * Declares async reads of surface duties (pdrvdgs) through a HarvestSurfaceDutiesFilter and a
 * UserContext, with variants for harvester breaks, sharing mode, or an arbitrary list of
 * BreakCriterion from the Weighing namespace.
 */
using System.Collections.Generic;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Duty;

public interface IHarvestSurfaceDutiesManager : IManager<pdrvdgs, uint>
{
    Task<IList<HarvestSurfaceDuties>> GetDuties(ILanteNiaDal dal, HarvestSurfaceDutiesFilter filter,
        bool breakOnHarvester, UserContext context);
    
    Task<IList<HarvestSurfaceDuties>> GetDutiesBySharingMode(ILanteNiaDal dal, HarvestSurfaceDutiesFilter filter, UserContext context);
    
    /// <summary>
    /// The breaks list sets the grouping criteria, in addition to the filter.
    /// </summary>
    Task<IList<HarvestSurfaceDuties>> GetDutiesWithBreaks(ILanteNiaDal dal, IList<BreakCriterion> breaks,
        HarvestSurfaceDutiesFilter filter, UserContext context);
}
