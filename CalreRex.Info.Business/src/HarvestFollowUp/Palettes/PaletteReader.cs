/*
 * Loads one palette by identifier and year, maps it to FullPaletteInfo, and then fills in extra
 * data on request: its actions, its active criteria, its weighings and its weighing history. Each
 * of these steps fills the same result object in place. PopulateActions also serves other callers
 * that hold many palettes. It loads their actions in batches of identifiers and appends each
 * mapped action to the matching palette's list.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Search;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Security.Base;
using System.Linq;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    public class PaletteReader
    {
        /// <summary>
        /// Each manager call below receives this wrapper's Dal property as its data access
        /// argument.
        /// </summary>
        private readonly IDalApports dal;

        public PaletteReader(IDalApports dal)
        {
            this.dal = dal;
        }


        public async Task<FullPaletteInfo> GetPaletteInformations(string year, string idt, bool withActions, bool withCriteria, bool withWeighing, bool withWeighingHistory = false)
        {
            var pmcupalMgr = BriroDor.Base.ManagerFactory.GetManager<IPaletteManager>();
            // The lookup uses only the identifier, so the year has to be checked on the row that
            // comes back.
            var palette = await pmcupalMgr.GetByCode(dal.Dal, new PalettePk() { Identifier = idt }).GetObjectAsync();
            // A palette that exists under another year is handled like a missing one, so callers
            // get null in both cases.
            if (palette == null || !palette.ANNEEV_XX.Equals(year))
            {
                return null;
            }

            var result = Id.Common.Mapping.MapperFacade.Map<pmcupal, FullPaletteInfo>(palette);

            if (withActions)
            {
                // PopulateActions works on batches, so the single result is wrapped in a
                // one-element list that it fills in place.
                await PopulateActions(new List<PaletteInfo>() { result });
            }

            if (withCriteria)
            {
                var headerMgr = BriroDor.Base.ManagerFactory.GetManager<IPaletteCriteriaHeaderManager>();
                var criteriaHeader = await headerMgr.GetActiveCriteria(dal.Dal, year, idt);
                // When no criteria header is active, Criteria keeps whatever value the mapping
                // gave it.
                if (criteriaHeader != null)
                {
                    result.Criteria = MapperFacade.MapList<pmcucrq, PaletteCriterionInfo>(criteriaHeader.Criteria);
                }
            }

            if (withWeighing)
            {
                var paletteWeighingWorker = new PaletteWeighingWorker(dal, null);
                await paletteWeighingWorker.PopulateWithWeighings(year, new List<FullPaletteInfo>() {result});
            }

            // Weighing history is the only enrichment that is off unless the caller asks for it.
            if (withWeighingHistory)
            {
                var paletteWeighingWorker = new PaletteWeighingWorker(dal, null);
                await paletteWeighingWorker.PopulateWithWeighingHistory(new List<FullPaletteInfo>() { result });
            }

            return result;
        }

        /// <summary>
        /// The palettes are enumerated again on each pass (Count, Skip, Take), so callers should
        /// pass a materialized collection. For example, 250 palettes give three queries, covering
        /// items 0 to 99, 100 to 199 and 200 to 249. Duplicate identifiers inside one batch make
        /// ToDictionary throw.
        /// </summary>
        public async Task PopulateActions(IEnumerable<PaletteInfo> palettes)
        {
            var chunkSize = 100;
            var manager = ManagerFactory.GetManager<IPaletteActionManager>();

            var mapper = new Id.Common.Mapping.MapperFactory().GetMapper<pmcuact, PaletteActionInfo>(true);

            for (var i = 0; i < palettes.Count(); i += chunkSize)
            {
                var sub = palettes.Skip(i).Take(chunkSize).ToDictionary(x => x.Identifier, x => x);

                var options = new FindOptions();
                options.AddCriterion(Id.Common.Query.Criteria.Criteria.In("IDTPAL_MP", sub.Keys));
                // Actions are added in the order the query returns them, so this sort decides the
                // order of each palette's Actions list.
                options.AddToOrderBy(new Id.Common.Query.Sort.SortInstruction("HORODA_MA", true));

                var actionsOfChunk = await manager.GetQuery(dal.Dal, options).ReadOnly().ToListAsync();

                foreach (var act in actionsOfChunk)
                {
                    // The In criterion limits the rows to identifiers in sub, so this indexer
                    // always finds a palette.
                    var pal = sub[act.IDTPAL_MP];
                    // The list is created only when the first action arrives. An existing list is
                    // appended to, so a second call adds the same actions again.
                    if (pal.Actions == null)
                    {
                        pal.Actions = new List<PaletteActionInfo>();
                    }
                    pal.Actions.Add(mapper.Transform(act));
                }
            }
        }
    }
}
