/*
 * Checks whether a marc, keyed by year, center and number, has receipt rows or expedition lines of
 * type E or L, and recomputes the town and grape variety stored on marc rows from weighing
 * breakdowns. The delivery update narrows its input to one year and center plus distinct numbers
 * and loads the settings once per helper. It returns early when no major flag is set; otherwise it
 * reads the marc rows with a lock, overwrites town and grape from the weighed quantities, runs the
 * reference calculation and writes the rows back. Every query goes through the injected dal's Dal
 * property.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Expeditions;
using CalreRex.Data.Entities.Manager.Harvest.Marc;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Harvest.Batch;
using CalreRex.Info.Model.Harvest;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Harvest.Marc
{
    public class MarcHelper
    {
        private IDalApports dal;
        /// <summary>
        /// Cache filled on first use by GetSettings and kept for the helper's lifetime, so settings
        /// changed later are not seen by the same instance.
        /// </summary>
        private BatchMajorDataSettings settings;

        public MarcHelper(IDalApports dal)
        {
            this.dal = dal;
        }

        public async Task<bool> HasReceipts(MarcInfo marc)
        {
            return await HasReceipts(marc.Year, marc.Center, marc.Number);
        }

        /// <summary>
        /// Returns true as soon as one receipt row matches all three keys; no rows are loaded.
        /// </summary>
        public async Task<bool> HasReceipts(string year, string center, string number)
        {
            var manager = ManagerFactory.GetManager<IMarcReceiptManager>();
            var options = new FindOptions();
            options.Where(Criteria.Equals(PpmaracFields.ANNEEV_XX, year))
                   .And(Criteria.Equals(PpmaracFields.CODCEN_CN, center))
                   .And(Criteria.Equals(PpmaracFields.NOMARC_MA, number));
            return await manager.CheckIfExistsAsync(dal.Dal, options);
        }

        public async Task<bool> IsTakenOff(MarcInfo marc)
        {
            return await IsTakenOff(marc.Year, marc.Center, marc.Number);
        }

        /// <summary>
        /// Only expedition lines whose type is E or L count; lines of any other type leave the
        /// result false.
        /// </summary>
        public async Task<bool> IsTakenOff(string year, string center, string number)
        {
            var manager = ManagerFactory.GetManager<IExpeditionLineManager>();
            var options = new FindOptions();
            options.Where(Criteria.Equals(PexpligFields.ANNEEV_XX, year))
                   .And(Criteria.Equals(PexpligFields.CODCEN_CN, center))
                   .And(Criteria.Equals(PexpligFields.NOMARC_MA, number))
                   .And(Criteria.In(PexpligFields.TYPENL_EX, ["E", "L"]));
            return await manager.CheckIfExistsAsync(dal.Dal, options);
        }

        public async Task UpdateDeliveryData(MarcInfo marc)
        {
            // Wraps the single marc so it goes through the same validation and grouping as a
            // batch.
            IList<MarcInfo> marcs = [marc];
            await UpdateDeliveryData(marcs);
        }

        public async Task UpdateDeliveryData(IList<MarcInfo> marcs)
        {
            // A null or empty list is rejected before any settings or database access.
            if (marcs == null || marcs.Count == 0)
                throw new ArgumentException("No marcs provided");

            // Item1 is the center and Item2 the year. For example, three marcs with center A and
            // year Y and numbers 1, 1 and 2 give one distinct pair, so the call goes ahead with
            // numbers [1, 2].
            var distinctYearAndCenter = marcs.Select(x => new Tuple<string, string>(x.Center, x.Year)).Distinct().ToList();
            if (distinctYearAndCenter.Count() > 1)
                throw new ArgumentException("All marcs must be in the same year and same center");
            var center = distinctYearAndCenter[0].Item1;
            var year = distinctYearAndCenter[0].Item2;
            var numbers = marcs.Select(x => x.Number).Distinct().ToList();
            await UpdateDeliveryData(year, center, numbers);
        }

        public async Task UpdateDeliveryData(string year, string center, IList<string> numbers)
        {
            // The local variable shadows the field; both hold the same cached instance after the
            // first call.
            BatchMajorDataSettings settings = await GetSettings();
            // With none of the three major flags set, nothing is queried, locked, recalculated or
            // saved.
            if (!WithUpdates(settings))
                return; // Nothing to do!

            var manager = ManagerFactory.GetManager<IMarcManager>();
            var options = new FindOptions();
            options.AddCriterion(Criteria.Equals(PpmarcsFields.ANNEEV_XX, year));
            options.AddCriterion(Criteria.Equals(PpmarcsFields.CODCEN_CN, center));
            options.AddCriterion(Criteria.In(PpmarcsFields.NOMARC_MA, numbers));

            // The rows are read through a locking query because the same list is modified and then
            // written back by UpdateAllAsync.
            var marcsData = await manager.GetQuery(dal.Dal, options).Lock().ToListAsync();
            // ToDictionary throws if two rows share a number; the map lets the weighing totals
            // find their marc row by number.
            var marcsDict = marcsData.ToDictionary(x => x.NOMARC_MA, x => x);

            // The order matters: town and grape are changed in memory first, the reference
            // calculation then sees the new values, and only then are the rows saved.
            await UpdateMajorDeliveryData(settings, year, center, numbers, marcsDict);

            ReferenceCalculator referenceCalculator = new ReferenceCalculator(dal, year);
            await referenceCalculator.CalculateMarcs(marcsData, false);
            await manager.UpdateAllAsync(dal.Dal, marcsData);
        }

        private async Task<BatchMajorDataSettings> GetSettings()
        {
            if (settings == null)
            {
                settings = new BatchMajorDataSettings(dal);
                await settings.Load();
            }
            return settings;
        }

        private bool WithUpdates(BatchMajorDataSettings settings)
        {
            // Any one flag is enough to trigger the update path.
            return settings.MajorVintage || settings.MajorTown || settings.MajorGrapeVariety;
        }

        /// <summary>
        /// Updates the major data of the specified marcs.
        /// It updates town and grape variety from the weighed quantities
        /// </summary>
        private async Task UpdateMajorDeliveryData(BatchMajorDataSettings settings, string year, string center, IList<string> numbers, IDictionary<string, ppmarcs> marcsDict)
        {
            var options = new FindOptions();
            options.AddCriterion(Criteria.Equals(PbpventFields.ANNEEV_XX, year));
            options.AddCriterion(Criteria.Equals(PbpventFields.CNTPES_XX, center));
            options.AddCriterion(Criteria.In(PbpventFields.LOTPES_BP, numbers));
            // Only weighing rows whose TRCNSU_BP is 0 are included.
            options.AddCriterion(Criteria.Equals(PbpventFields.TRCNSU_BP, 0));

            var managerWVentilation = ManagerFactory.GetManager<IWeighingVentilationManager>();
            // The criteria order fixes the positions in each break: index 0 is the marc number, 1
            // the town and 2 the weighed grape variety. TownOrigin "DRT" selects RightTown; any
            // other value selects HarvestTown.
            IList<WeighingLineBreakCriterion> criteria = new List<WeighingLineBreakCriterion>(3) {
                WeighingLineBreakCriterion.Marc,
                (settings.TownOrigin.Equals("DRT") ? WeighingLineBreakCriterion.RightTown : WeighingLineBreakCriterion.HarvestTown),
                WeighingLineBreakCriterion.WeighedGrapeVariety};
            var breaks = await managerWVentilation.GetWeighingBreaks(dal.Dal, null, options, criteria);

            IDictionary<string, MarcQuantities> quantities = new Dictionary<string, MarcQuantities>();
            foreach (var b in breaks)
            {
                // Breaks for the same marc number share one MarcQuantities. For example, (M1, T1,
                // G1, 500) and (M1, T2, G1, 300) both feed the M1 entry under town T1 and town T2.
                if (!quantities.TryGetValue(b.Breaks[0], out var marc))
                {
                    marc = new MarcQuantities(year, center, b.Breaks[0]);
                    quantities.Add(b.Breaks[0], marc);
                }
                marc.QuantityByGrapeVariety.Add(b.Breaks[2], b.Weight);
                marc.QuantityByTown.Add(b.Breaks[1], b.Weight);
                marc.QuantityByTownGrape.Add(b.Breaks[1], b.Breaks[2], b.Weight);
            }
            foreach (var q in quantities.Values)
            {
                // Every marc number in the weighing breaks must have a row in marcsDict, or the
                // indexer throws KeyNotFoundException.
                var m = marcsDict[q.Number];
                // MajorVintage takes precedence and picks town and grape together as one pair; the
                // separate town and grape settings apply only when it is off.
                if (settings.MajorVintage)
                {
                    var townGrape = q.QuantityByTownGrape.GetMaxCodes();
                    // MODCRU_MA is only ever set to true here, never cleared, so an earlier change
                    // flag survives an update that finds matching codes.
                    if (!townGrape.Item1.Equals(m.CODCOM_CO) || !townGrape.Item2.Equals(m.CODCEP_CE))
                        m.MODCRU_MA = true;
                    m.CODCOM_CO = townGrape.Item1;
                    m.CODCEP_CE = townGrape.Item2;
                }
                else
                {
                    if (settings.MajorTown)
                    {
                        // The town is chosen on its own by QuantityByTown.GetSingleMaxCode,
                        // independent of the grape variety.
                        var town = q.QuantityByTown.GetSingleMaxCode();
                        if (!town.Equals(m.CODCOM_CO))
                            m.MODCRU_MA = true;
                        m.CODCOM_CO = town;
                    }
                    if (settings.MajorGrapeVariety)
                    {
                        // The grape variety is likewise chosen on its own, so with both flags set
                        // the resulting town and grape may not come from the same weighing pair.
                        var grape = q.QuantityByGrapeVariety.GetSingleMaxCode();
                        if (!grape.Equals(m.CODCEP_CE))
                            m.MODCRU_MA = true;
                        m.CODCEP_CE = grape;
                    }
                }
            }
        }

        /// <summary>
        /// Groups one marc's weights three ways: by grape variety, by town, and by town and grape
        /// pair.
        /// </summary>
        internal class MarcQuantities
        {
            public string Year { get; set; }
            public string Center { get; set; }
            public string Number { get; set; }
            public DataQuantityList QuantityByGrapeVariety { get; set; }
            public DataQuantityList QuantityByTown { get; set; }
            public DataQuantityList QuantityByTownGrape { get; set; }

            /// <summary>
            /// All three lists are created empty here, so the Add calls in UpdateMajorDeliveryData
            /// never meet a null list.
            /// </summary>
            public MarcQuantities(string year, string center, string number) {
                Year = year; 
                Center = center; 
                Number = number; 
                QuantityByGrapeVariety = new DataQuantityList(); 
                QuantityByTown = new DataQuantityList();
                QuantityByTownGrape = new DataQuantityList();
            }
        }
    }
}
