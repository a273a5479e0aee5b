/*
 * Declares one async read of RecipientDuties filtered by RecipientDutiesFilter, optionally broken
 * per harvester.
 */
using System.Collections.Generic;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Duty;

public interface IRecipientDutiesManager : IManager<pdrdest, uint>
{
    Task<IList<RecipientDuties>> GetDuties(ILanteNiaDal dal, RecipientDutiesFilter filter,
        bool breakOnHarvester, UserContext context);
}
