/*
 * Recomputes the delivery figures stored on grape batch rows (pbplots) from their weighing
 * ventilation lines and, when the center uses them, from palette assignments. The public
 * UpdateDeliveryData overloads narrow down to a year, an optional center and optional batch
 * numbers. The row-based overload loads the matching batches, resets their delivery fields and
 * indexes them by center and batch number. It then fills kilos, date/time ranges and majority
 * codes from aggregated weighings, runs the reference calculation, saves every loaded row and
 * refreshes the marcs those batches point to. Each private step mutates the same shared dictionary
 * of loaded rows, so the order of the calls matters.
 */
using CalreRex.Common.Tools;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Harvest.Marc;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor;
using BriroDor.Base;

using MailKit;

namespace CalreRex.Info.Business.Harvest.Batch
{
    public class GrapeBatchHelper
    {
        /// <summary>
        /// Data access wrapper; its Dal property is the connection passed to every manager query
        /// and update below.
        /// </summary>
        private IDalApports dal;

        public GrapeBatchHelper(IDalApports dal)
        {
            this.dal = dal;
        }

        public async Task UpdateDeliveryData(GrapeBatchInfo batch)
        {
            // Wraps the single batch in a one-element collection so it follows the list overload's
            // validation.
            await UpdateDeliveryData([batch]);
        }

        public async Task UpdateDeliveryData(IList<GrapeBatchInfo> batches)
        {
            if(batches?.Count == 0)
            {
                throw new ArgumentException("No batches provided");
            }

            // Tuple has value equality, so Distinct collapses batches sharing center and year; for
            // example (C1,Y),(C1,Y),(C2,Y) gives two partitions and the call is rejected.
            List<Tuple<string, string>> partitions = batches.Select(x => new Tuple<string, string>(x.Center, x.Year)).Distinct().ToList();
            if (partitions.Count > 1)
            {
                throw new ArgumentException("All batches must be in the same year and same center");
            }

            string center = partitions[0].Item1;
            string year = partitions[0].Item2;
            // Only the batch numbers go on; center and year come from the single partition checked
            // above.
            IList<string> numbers = batches.Select(x => x.Number).Distinct().ToList();

            await UpdateDeliveryData(year, center, numbers);
        }

        /// <summary>
        /// Year is required; without a center the query spans every center of that year, and
        /// without numbers it spans every batch in scope. The later steps repeat these same filters
        /// against the weighing lines, so both sides cover the same scope.
        /// </summary>
        public async Task UpdateDeliveryData(string year, string center = null, IList<string> numbers = null)
        {
            IGrapesBatchManager manager = ManagerFactory.GetManager<IGrapesBatchManager>();
            FindOptions options = new ();
            options.AddCriterion(Criteria.Equals(PbplotsFields.ANNEEV_XX, year));
            if (!string.IsNullOrEmpty(center)) options.AddCriterion(Criteria.Equals(PbplotsFields.CODCEN_CN, center));
            if (numbers != null) options.AddCriterion(Criteria.In(PbplotsFields.NUMLOT_LO, numbers));

            // Rows are read through Lock() because they are modified in place and written back at
            // the end of this method.
            IList<pbplots> batchesData = await manager.GetQuery(dal.Dal, options)
                .Lock()
                .ToListAsync();

            // An empty result returns before anything is cleared or saved.
            if (batchesData?.Count == 0)
            {
                return;
            }

            // Resetting first means a batch with no matching weighing lines ends with zero kilos
            // and null dates instead of keeping its previous values.
            ClearDeliveryInformations(batchesData);

            // BatchNumber is a record, so keys built later from weighing breaks match these
            // entries by value; two loaded rows with the same center and number would make
            // ToDictionary throw.
            IDictionary<BatchNumber, pbplots> batchesDict = batchesData.ToDictionary(x => new BatchNumber(x.CODCEN_CN, x.NUMLOT_LO), x => x);

            await UpdateDeliveryKilos(year, center, numbers, batchesDict);
            await UpdateDeliveryDatesHours(year, center, numbers, batchesDict);
            // Runs after kilos and dates because it can set the town and grape variety that the
            // vintage group lookup inside it reads.
            await UpdateMajorDeliveryData(year, center, numbers, batchesDict);

            // Works on the rows after their delivery fields have been recomputed and before they
            // are saved, so the save includes its results.
            ReferenceCalculator calculator = new (this.dal, year);
            await calculator.CalculateBatches(batchesData, false);

            await manager.UpdateAllAsync(dal.Dal, batchesData);

            // Marcs are refreshed only after the batches are saved, using the marc numbers now
            // held on the saved rows.
            await UpdateMarcs(year, batchesData);
        }

        /// <summary>
        /// Only quantities and delivery dates/hours are reset; majority codes such as town, grape
        /// variety or delivery type are left as they were.
        /// </summary>
        private void ClearDeliveryInformations(IList<pbplots> batchesData)
        {
            foreach (pbplots batch in batchesData)
            {
                batch.QTELIV_LO = 0;
                batch.QTECAI_LO = 0;
                batch.DATLOT_LO = null;
                batch.HEULOT_LO = null;
                batch.DATFIN_LO = null;
                batch.HEUFIN_LO = null;
            }
        }

        /// <summary>
        /// Sums weight and crates per center and batch, but only for lines with TYPLIV_BP "C",
        /// TRCNSU_BP 0 and TYPVTL_BP "M" or "B".
        /// </summary>
        private async Task UpdateDeliveryKilos(string year, string center, IList<string> numbers, IDictionary<BatchNumber, pbplots> batchesDict)
        {
            FindOptions options = new ();
            options.AddCriterion(Criteria.Equals(PbpventFields.ANNEEV_XX, year));
            if (!string.IsNullOrEmpty(center)) options.AddCriterion(Criteria.Equals(PbpventFields.CNTPES_XX, center));
            if (numbers != null) options.AddCriterion(Criteria.In(PbpventFields.LOTPES_BP, numbers));
            options.AddCriterion(Criteria.Equals(PbpventFields.TYPLIV_BP, "C"));
            options.AddCriterion(Criteria.Equals(PbpventFields.TRCNSU_BP, 0));
            options.AddCriterion(Criteria.In(PbpventFields.TYPVTL_BP, ["M", "B"]));

            IWeighingVentilationManager manager = ManagerFactory.GetManager<IWeighingVentilationManager>();
            // The order of the break criteria fixes the break indexes: Breaks[0] is the center and
            // Breaks[1] the batch number.
            IList<WeighingLineBreakCriterion> wantedData = [WeighingLineBreakCriterion.Center, WeighingLineBreakCriterion.GrapeBatch];
            IList<WeighingBreaks> deliveryQuantities = await manager.GetWeighingBreaks(dal.Dal, null, options, wantedData);

            foreach (WeighingBreaks deliveryQuantity in deliveryQuantities)
            {
                // The indexer needs every returned center/batch pair to be among the loaded rows;
                // a pair with no loaded row throws KeyNotFoundException.
                pbplots batch = batchesDict[new BatchNumber(deliveryQuantity.Breaks[0], deliveryQuantity.Breaks[1])];
                batch.QTELIV_LO = deliveryQuantity.Weight;
                batch.QTECAI_LO = deliveryQuantity.Crates;
            }
        }

        /// <summary>
        /// Unlike the kilos query, this one has no delivery type or ventilation type filter, so the
        /// dates cover every line with TRCNSU_BP 0.
        /// </summary>
        private async Task UpdateDeliveryDatesHours(string year, string center, IList<string> numbers, IDictionary<BatchNumber, pbplots> batchesDict)
        {
            FindOptions options = new ();
            options.AddCriterion(Criteria.Equals(PbpventFields.ANNEEV_XX, year));
            if (!string.IsNullOrEmpty(center)) options.AddCriterion(Criteria.Equals(PbpventFields.CNTPES_XX, center));
            if (numbers != null) options.AddCriterion(Criteria.In(PbpventFields.LOTPES_BP, numbers));
            options.AddCriterion(Criteria.Equals(PbpventFields.TRCNSU_BP, 0));

            IWeighingVentilationManager manager = ManagerFactory.GetManager<IWeighingVentilationManager>();
            IList<WeighingLineBreakCriterion> wantedData = [WeighingLineBreakCriterion.Center, WeighingLineBreakCriterion.GrapeBatch];
            IList<WeighingDateTime> deliveryDatestimes = await manager.GetMinMaxDatetimes(dal.Dal, options, wantedData);

            foreach (WeighingDateTime deliveryDateTime in deliveryDatestimes)
            {
                pbplots batch = batchesDict[new BatchNumber(deliveryDateTime.Breaks[0], deliveryDateTime.Breaks[1])];
                // The earliest weighing time gives the batch start date and hour, and the latest
                // gives the end date and hour.
                batch.DATLOT_LO = deliveryDateTime.MinDateTime.ToDateOnly();
                batch.HEULOT_LO = deliveryDateTime.MinDateTime.ToTimeOnly();
                batch.DATFIN_LO = deliveryDateTime.MaxDateTime.ToDateOnly();
                batch.HEUFIN_LO = deliveryDateTime.MaxDateTime.ToTimeOnly();
            }
        }

        private async Task UpdateMajorDeliveryData(string year, string center, IList<string> numbers, IDictionary<BatchNumber, pbplots> batchesDict)
        {
            // Settings are loaded once here and shared by both majority passes and the vintage
            // group step.
            BatchMajorDataSettings settings = new BatchMajorDataSettings(dal);
            await settings.Load();

            await UpdateMajorDeliveryDataFromWeighings(year, center, numbers, batchesDict, settings);
            // Runs after the weighing pass so that, when it applies, the town taken from palette
            // assignments replaces the town taken from weighings.
            await UpdateMajorDeliveryDataFromPaletteAffectations(year, center, numbers, batchesDict, settings);

            // Last, because the vintage group is looked up from the town and grape variety chosen
            // by the two passes above.
            if (settings.WithVintageGroup)
            {
                await UpdateVintageGroup(year, batchesDict);
            }
        }

        private async Task UpdateMajorDeliveryDataFromWeighings(string year, string center, IList<string> numbers, IDictionary<BatchNumber, pbplots> batchesDict, BatchMajorDataSettings settings)
        {
            FindOptions options = new ();
            options.AddCriterion(Criteria.Equals(PbpventFields.ANNEEV_XX, year));
            if (!string.IsNullOrEmpty(center)) options.AddCriterion(Criteria.Equals(PbpventFields.CNTPES_XX, center));
            if (numbers != null) options.AddCriterion(Criteria.In(PbpventFields.LOTPES_BP, numbers));
            options.AddCriterion(Criteria.Equals(PbpventFields.TRCNSU_BP, 0));

            IWeighingVentilationManager manager = ManagerFactory.GetManager<IWeighingVentilationManager>();
            // Break indexes follow this list: 0 center, 1 batch, 2 town (right town when
            // TownOrigin is "DRT", otherwise harvest town), 3 weighed grape variety, 4 delivery
            // type, 5 commitment recipient, 6 marc group recipient.
            IList<WeighingLineBreakCriterion> wantedData = [WeighingLineBreakCriterion.Center, WeighingLineBreakCriterion.GrapeBatch, (settings.TownOrigin.Equals("DRT") ? WeighingLineBreakCriterion.RightTown : WeighingLineBreakCriterion.HarvestTown), WeighingLineBreakCriterion.WeighedGrapeVariety, WeighingLineBreakCriterion.DeliveryType, WeighingLineBreakCriterion.CommitmentRecipient, WeighingLineBreakCriterion.MarcGroupRecipient];
            IList<WeighingBreaks> deliveryQuantities = await manager.GetWeighingBreaks(dal.Dal, null, options, wantedData);

            // Per-batch accumulators, created the first time a batch appears in the break rows.
            IDictionary<BatchNumber, BatchQuantities> quantitiesByBatch = new Dictionary<BatchNumber, BatchQuantities>();
            foreach (WeighingBreaks deliveryQuantity in deliveryQuantities)
            {
                BatchNumber batchNumber = new BatchNumber(deliveryQuantity.Breaks[0], deliveryQuantity.Breaks[1]);
                if (!quantitiesByBatch.TryGetValue(batchNumber, out BatchQuantities batchQty))
                {
                    batchQty = new BatchQuantities(year, batchNumber);
                    quantitiesByBatch.Add(batchNumber, batchQty);
                }

                // Grapevariety
                batchQty.QuantityByGrapeVariety.Add(deliveryQuantity.Breaks[3], deliveryQuantity.Weight);

                // Town
                batchQty.QuantityByTown.Add(deliveryQuantity.Breaks[2], deliveryQuantity.Weight);

                // Town and GrapeVariety
                batchQty.QuantityByTownGrape.Add(deliveryQuantity.Breaks[2], deliveryQuantity.Breaks[3], deliveryQuantity.Weight);

                // Delivery type
                batchQty.QuantityByDeliveryType.Add(deliveryQuantity.Breaks[4], deliveryQuantity.Weight);

                // Recipient
                batchQty.QuantityByRecipient.Add(string.IsNullOrEmpty(deliveryQuantity.Breaks[5]) ? deliveryQuantity.Breaks[6] : deliveryQuantity.Breaks[5], deliveryQuantity.Weight);
            }

            // Only batches that had weighing rows are visited, so the others keep their current
            // majority codes.
            foreach (BatchQuantities batchQty in quantitiesByBatch.Values)
            {
                var batch = batchesDict[batchQty.Number];

                // The flags are applied in sequence, so when MajorTown or MajorGrapeVariety is
                // also set it overwrites the town or grape variety taken from the town/grape pair.
                if (settings.MajorVintage)
                {
                    batch.CODCOM_CO = batchQty.QuantityByTownGrape.GetMaxCodes().Item1;
                    batch.CODCEP_CE = batchQty.QuantityByTownGrape.GetMaxCodes().Item2;
                }

                if (settings.MajorTown)
                {
                    batch.CODCOM_CO = batchQty.QuantityByTown.GetSingleMaxCode();
                }

                if (settings.MajorGrapeVariety)
                {
                    batch.CODCEP_CE = batchQty.QuantityByGrapeVariety.GetSingleMaxCode();
                }

                if (settings.MajorDeliveryType)
                {
                    batch.TYPLIV_LO = batchQty.QuantityByDeliveryType.GetSingleMaxCode();
                }

                if (settings.MajorRecipient)
                {
                    batch.MAJDST_LO = batchQty.QuantityByRecipient.GetSingleMaxCode();
                }
            }
        }

        /// <summary>
        /// Looks up every loaded batch, including those without weighings, using the towns
        /// currently on the rows and the batch's own grape variety.
        /// </summary>
        async Task UpdateVintageGroup(string year, IDictionary<BatchNumber, pbplots> batchesDict)
        {
            ITownManager townManager = ManagerFactory.GetManager<ITownManager>();
            IList<string> cities = batchesDict.Values.Select(x => x.CODCOM_CO).ToList();
            VintageGroupLookup lookup = await townManager.GetAllVintageGroups(dal.Dal, year, cities);
            foreach (pbplots batch in batchesDict.Values)
            {
                // The group code goes through MappingTools.HandleString before being stored on the
                // batch.
                batch.CODRGC_RC = MappingTools.HandleString(lookup.GetVintageGroup(batch.CODCOM_CO, batch.CODCEP_CE));
            }
        }

        /// <summary>
        /// Applies only when majority town is enabled and the center's MAJCRU_CN is "PAL";
        /// otherwise the towns from weighings stay.
        /// </summary>
        async Task UpdateMajorDeliveryDataFromPaletteAffectations(string year, string center, IList<string> numbers, IDictionary<BatchNumber, pbplots> batchesDict, BatchMajorDataSettings settings)
        {
            if (settings.MajorTown)
            {
                ICenterManager cntManager = ManagerFactory.GetManager<ICenterManager>();
                if ((await cntManager.GetByCode(dal.Dal, new CenterPk { Code = center }).GetObjectAsync()).MAJCRU_CN.Equals("PAL"))
                {
                    IPaletteBatchAssignmentManager assManager = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();
                    IPaletteManager paletteManager = ManagerFactory.GetManager<IPaletteManager>();

                    var query = assManager.GetQuery(dal.Dal, null)
                        .Where(a => a.ANNEEV_XX.Equals(year) && a.CNTPES_XX.Equals(center));

                    // The batch number filter is added only for a non-null, non-empty list;
                    // otherwise every assignment of the year and center is read.
                    if (numbers != null && numbers.Any())
                        query = query.Where(a => numbers.Contains(a.NUMLOT_LO));

                    // Assignments are joined to their palettes on IDTPAL_MP, then QTEPAL_PL is
                    // summed per year, center, batch and palette town, giving one quantity per
                    // batch and town.
                    var data = await query
                        .Join(paletteManager.GetQuery(dal.Dal, null),
                              a => a.IDTPAL_MP,
                              p => p.IDTPAL_MP,
                              (a, p) => new { Assignment = a, Palette = p })
                        .GroupBy(x => new { x.Assignment.ANNEEV_XX, x.Assignment.CNTPES_XX, x.Assignment.NUMLOT_LO, x.Palette.CODCOM_CO })
                        .Select(grp => new PaletteAssignmentQuantity(
                            new BatchNumber(grp.Key.CNTPES_XX, grp.Key.NUMLOT_LO),
                            grp.Key.CODCOM_CO,
                            grp.Sum(x => x.Assignment.QTEPAL_PL)
                        ))
                        .ToListAsync();

                    // Collects only town quantities, since palettes feed nothing but the majority
                    // town.
                    var quantitiesByBatch = new Dictionary<BatchNumber, BatchQuantities>();
                    foreach (var item in data)
                    {
                        if (!quantitiesByBatch.TryGetValue(item.Batch, out BatchQuantities batchQty))
                        {
                            batchQty = new BatchQuantities(year, item.Batch);
                            quantitiesByBatch.Add(item.Batch, batchQty);
                        }

                        batchQty.QuantityByTown.Add(item.Town, item.Quantity);
                    }

                    // Only batches with palette assignments get a new town; the rest keep the one
                    // chosen from weighings.
                    foreach (var batchQty in quantitiesByBatch.Values)
                    {
                        var batch = batchesDict[batchQty.Number];

                        if (settings.MajorTown)
                        {
                            batch.CODCOM_CO = batchQty.QuantityByTown.GetSingleMaxCode();
                        }
                    }
                }
            }
        }

        async Task UpdateMarcs(string year, IList<pbplots> batchesData)
        {
            // A year-only update can span several centers, so marcs are refreshed one center at a
            // time.
            IList<string> centers = batchesData.Select(x => x.CODCEN_CN).Distinct().ToList();
            MarcHelper helper = new MarcHelper(dal);
            foreach (string center in centers)
            {
                // Batches without a marc number are ignored, and a marc shared by several batches
                // is passed only once.
                IList<string> marcs = batchesData.Where(x => x.CODCEN_CN.Equals(center))
                    .Where(x => !string.IsNullOrEmpty(x.NOMARC_MA))
                    .Select(x => x.NOMARC_MA)
                    .Distinct()
                    .ToList();
                
                if (marcs == null || marcs.Count == 0) continue;
                await helper.UpdateDeliveryData(year, center, marcs);
            }
        }

        /// <summary>
        /// Key for the loaded rows and for the aggregated quantities; record value equality lets a
        /// key built from query results find the matching row.
        /// </summary>
        internal record BatchNumber(string Center, string Number);

        /// <summary>
        /// One summed palette quantity for a batch and a palette town, built inside the grouped
        /// query.
        /// </summary>
        internal record PaletteAssignmentQuantity(BatchNumber Batch, string Town, double Quantity);

        /// <summary>
        /// Per-batch weight accumulators, one list per majority criterion, from which the majority
        /// codes are read.
        /// </summary>
        internal class BatchQuantities
        {
            public string Year { get; set; }
            public BatchNumber Number { get; set; }
            public DataQuantityList QuantityByGrapeVariety { get; set; }
            public DataQuantityList QuantityByTown { get; set; }
            public DataQuantityList QuantityByTownGrape { get; set; }
            public DataQuantityList QuantityByDeliveryType { get; set; }
            public DataQuantityList QuantityByRecipient { get; set; }

            /// <summary>
            /// All lists start empty and non-null so the first break row can be added at once.
            /// </summary>
            public BatchQuantities(string year, BatchNumber number)
            {
                this.Year = year;
                this.Number = number;
                this.QuantityByGrapeVariety = new ();
                this.QuantityByTown = new ();
                this.QuantityByTownGrape = new ();
                this.QuantityByDeliveryType = new ();
                this.QuantityByRecipient = new ();
            }
        }
    }
}
