/*
 * Fetches the pmcupal rows whose IDTPAL_MP is one of the given identifiers, through the palette
 * manager on dal.Dal, with Lock() applied to the query.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    internal static class PaletteTools
    {
        public static async Task<IList<Data.Entities.Model.pmcupal>> GetAndLock(IDalApports dal, IEnumerable<string> idts)
        {
            var manager = ManagerFactory.GetManager<IPaletteManager>();
            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.In("IDTPAL_MP", idts));
            // Lock() is chained before ToListAsync, so the rows come back as one list from the
            // locked query.
            return await manager.GetQuery(dal.Dal, findOptions).Lock().ToListAsync();
        }
    }
}
