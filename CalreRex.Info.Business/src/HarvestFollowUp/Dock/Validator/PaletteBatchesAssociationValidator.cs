/*
 * Validates a request to assign weights from one palette to several grape batches, adding failures
 * to a shared ValidationResult. It checks the palette's total assignments against its weighed net
 * weight and against any weighings that use it. It rejects duplicate batches, and it checks each
 * batch's capacity using dock line statuses. It then loads each batch and runs a compatibility
 * test built from the palette's harvester. A year or centre mismatch throws instead of adding a
 * failure, which stops validation.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Harvest.Batch;
using CalreRex.Info.Business.HarvestFollowUp.Palettes;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Model.HarvestFollowUp.Dock;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock.Validator
{
    internal class PaletteBatchesAssociationValidator : AbstractAsyncValidator<PaletteBatchAssociation>
    {
        private readonly IDalApports dal;

        public PaletteBatchesAssociationValidator(IDalApports dal)
        {
            this.dal = dal;
        }

        protected override async Task DoValidation(PaletteBatchAssociation obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            // The weight checks run first and only add failures, so the batch checks below still
            // run and every message ends up in one result.
            await CheckWeights(obj, result);

            // Fails when there are fewer distinct keys than entries, meaning some batch identifier
            // appears twice under the key type's equality.
            if (obj.Associations.Keys.Distinct().Count() < obj.Associations.Count)
            {
                result.AddFailure(new ValidationFailure("Un lot ne peut apparaître qu'une seule fois dans les associations"));
            }

            // Check the weight for the batches palettes
            DockLinesStatusProvider provider = new(dal);
            // Statuses are requested for this palette's year and arrival centre, for only the
            // batch numbers being assigned, with the current palette listed in ExcludedPalettes.
            DockLineStatusOptions options = new DockLineStatusOptions
            {
                Year = obj.Palette.Year, 
                Center = obj.Palette.ArrivalCenter, 
                Batches = obj.Associations.Keys.Select(a => a.Number).ToList(),
                ExcludedPalettes= new List<string> { obj.Palette.Identifier }
            };
            IList<DockLineStatusInfo> statuses = await provider.GetStatuses(options);
            // Flattens the batch assignments of all dock lines into one list, skipping lines whose
            // Batches is null.
            IList<BatchAssignmentInfo> batchesStatuses = statuses.Where(s => s.Batches != null).SelectMany(s => s.Batches!).ToList();

            IGrapesBatchManager batchManager = ManagerFactory.GetManager<IGrapesBatchManager>();
            IGenericMapper<pbplots, GrapeBatchInfo> mapper = new MapperFactory().GetMapper<pbplots, GrapeBatchInfo>(true);
            IList<GrapeBatchInfo> batches = new List<GrapeBatchInfo>();
            foreach (KeyValuePair<GrapeBatchIdentifier, decimal> assoc in obj.Associations)
            {
                // These mismatches throw DataValidationException, so later batches are not checked
                // and the failures gathered so far are not returned through result.
                if(!assoc.Key.Year.Equals(obj.Palette!.Year))
                {
                    throw new DataValidationException("La palette et le lot doivent être de la même année");
                }

                if (!assoc.Key.Center.Equals(obj.Palette.ArrivalCenter))
                {
                    throw new DataValidationException("La palette et le lot doivent être sur le même centre");
                }

                GrapeBatchPk pk = new()
                {
                    Year = assoc.Key.Year,
                    Center = assoc.Key.Center,
                    BatchNumber = assoc.Key.Number
                };

                // A missing batch adds a failure but does not stop the loop. Only batches that
                // were found are passed to the compatibility check.
                pbplots batch = await batchManager.GetByCode(dal.Dal, pk).ReadOnly().GetObjectAsync();
                if (batch == null)
                {
                    result.AddFailure(new ValidationFailure($"Le lot {assoc.Key.Year}/{assoc.Key.Center}/{assoc.Key.Number} n'existe pas"));
                }
                else
                {
                    batches.Add(mapper.Transform(batch));

                    // The status is matched on batch number only, since the statuses were already
                    // filtered by year and centre.
                    var batchStatus = batchesStatuses.FirstOrDefault(s => s.BatchNumber.Equals(assoc.Key.Number));
                    decimal assigned = batchStatus?.Usage?.TotalAssignment ?? 0;
                    // With 800 kg already assigned, 300 kg requested and a capacity of 1000 kg,
                    // 1100 > 1000 fails. A batch with no status gets no capacity check.
                    if (batchStatus != null && assigned + assoc.Value > batchStatus.BatchCapacity)
                    {
                        result!.AddFailure(new ValidationFailure(
                            $"Les {assoc.Value.ToString("0")} kilos ne peuvent pas être affectés au lot {assoc.Key.Number}, cela provoquerait un dépassement ({assigned.ToString("0")} kilos déjà affectés pour une capacité de {batchStatus.BatchCapacity.ToString("0")} kilos)"));
                    }
                }
            }

            await CheckBatchesCompatibility(obj.Palette, batches, result);
        }

        private async Task CheckWeights(PaletteBatchAssociation obj, ValidationResult result)
        {
            // A palette with no weighing has a weight of 0, so any positive assignment then fails
            // the first check.
            PaletteWeighingInfo? weighing = await new PaletteWeighingWorker(dal, null).GetWeighingForPalette(obj.Palette!.Year, obj.Palette.Identifier);

            decimal currentAssigns = await GetCurrentPaletteAssignments(obj.Palette);
            decimal assigned = obj.Associations.Sum(a => a.Value);
            decimal weight = weighing?.NetWeight ?? 0;
            // Example: net weight 1000, 600 kg already assigned, 300 kg requested gives 900 ≤
            // 1000, so this check passes.
            if (currentAssigns + assigned > weight)
            {
                string error = $"Les {assigned} kilos ne peuvent pas être affectés à la palette. Il y a déjà {currentAssigns.ToString("0")} kilos et la palette fait {weight.ToString("0")} kilos";
                result.AddFailure(new ValidationFailure(error));
            }

            // Check the weighing if it exists
            FindOptions options = new FindOptions();
            // Looks for weighing-palette rows for this palette's year and identifier with
            // TRCNSU_BP equal to 0.
            options.Where(Criteria.Equals(PbprappFields.ANNEEV_XX, obj.Palette.Year))
                .And(Criteria.Equals(PbprappFields.IDTPAL_MP, obj.Palette.Identifier))
                .And(Criteria.Equals(PbprappFields.TRCNSU_BP, 0));
            var query = ManagerFactory.GetManager<IWeighingPaletteManager>().GetQuery(dal.Dal, options);
            // Because the filter fixes the identifier, there is at most one group. It yields null
            // when the palette is in no matching weighing.
            var stats = query.GroupBy(group => group.IDTPAL_MP)
                .Select(group =>
                    new Tuple<string, decimal>(group.Key, (decimal)group.Sum(x => x.PDSNET_BP)
                    )).FirstOrDefault();

            // Once the palette is used in weighings, the total must match its weight exactly. In
            // the 600 + 300 example, 900 ≠ 1000 fails here even though it passed above.
            if(stats != null && currentAssigns + assigned != weight)
            {
                // The palette is used in weighings and the assignments weight must be identical to the palette weight.
                string error = $"La palette est utilisée dans les pesées ({stats.Item2.ToString("0")} kilos). Le poids de la palette ({weight.ToString("0")} kilos) doit être identique aux associations ({(currentAssigns + assigned).ToString("0")}) pour les modifier";
                result.AddFailure(new ValidationFailure(error));
            }

        }

        /// <summary>
        /// Sums QTEPAL_PL over the assignment rows already stored for the palette's year, arrival
        /// centre and identifier.
        /// </summary>
        async Task<decimal> GetCurrentPaletteAssignments(PaletteInfo palette)
        {
            FindOptions options = new FindOptions();
            options.Where(Criteria.Equals(PpallotFields.ANNEEV_XX, palette.Year))
                .And(Criteria.Equals(PpallotFields.CNTPES_XX, palette.ArrivalCenter))
                .And(Criteria.Equals(PpallotFields.IDTPAL_MP, palette.Identifier));
            var query = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>().GetQuery(dal.Dal, options);

            return (decimal) await query.SumAsync(a => a.QTEPAL_PL);
        }

        public async Task CheckBatchesCompatibility(PaletteInfo palette, IList<GrapeBatchInfo> batches, ValidationResult result)
        {
            // GetHarvester returns null when the palette names no harvester, which skips the
            // check. It throws when a named harvester is not found.
            var harvester = await GetHarvester(palette);
            if(!IsPaletteComplete(palette, harvester!))
            {
                // Palette is too imcomplete to check the compatibility
                return;
            }

            // One settings object is built from the palette and harvester and reused for every
            // batch. Third and Harvester both take the harvester's CODTIE_TI, and the weight is
            // zero.
            var tester = new GrapeBatchCompatibilityTester.DeliverySettings
            {
                Third = harvester.CODTIE_TI,
                Part = "M",
                Harvester = harvester.CODTIE_TI,
                HarvesterKind = harvester.TYPLIV_TI,
                GrapeVariety = palette.GrapeVariety,
                Vintage = palette.Town,
                Recipient = null,
                Ranking = null,
                Product = palette.Product,
                Weight = decimal.Zero
            };
            foreach (var batch in batches)
            {
                var checker = new GrapeBatchCompatibilityTester(this.dal, batch);
                var subResult = await checker.Validate(tester);
                // Each batch's compatibility failures are merged into the shared result, so one
                // incompatible batch does not hide the others.
                result.Merge(subResult);
            }

        }

        /// <summary>
        /// The only completeness rule is that a harvester was found.
        /// </summary>
        private bool IsPaletteComplete(PaletteInfo palette, ptiersp harvester)
        {
            if (harvester == null)
            {
                return false;
            }

            return true;
        }

        async Task<ptiersp?> GetHarvester(PaletteInfo palette)
        {
            FindOptions options = new FindOptions();
            // VinitecaHarvester is matched on GFACOD_XX and takes precedence. Harvester is matched
            // on CODTIE_TI only when VinitecaHarvester is null or empty.
            if (!string.IsNullOrEmpty(palette.VinitecaHarvester))
            {
                options.AddCriterion(Criteria.Equals(PtierspFields.GFACOD_XX, palette.VinitecaHarvester));
            }
            else if (!string.IsNullOrEmpty(palette.Harvester))
            {
                options.AddCriterion(Criteria.Equals(PtierspFields.CODTIE_TI, palette.Harvester));
            }
            else
            {
                return null;
            }

            ptiersp? harvester = await ManagerFactory.GetManager<IThirdManager>().GetQuery(dal.Dal, options).ReadOnly().FirstOrDefaultAsync();
            if (harvester == null)
            {
                // A harvester code that matches no record is an error, unlike a palette with no
                // harvester code at all, which returns null above.
                throw new BriroDor.Base.InvalidDataException("Cannot retrieve harvester for palette " + palette.Identifier);
            }
            return harvester;
        }
    }
}
