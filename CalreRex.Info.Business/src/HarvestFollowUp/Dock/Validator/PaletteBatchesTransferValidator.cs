/*
 * Validates a transfer of palette kilos from an origin grape batch to a destination batch, adding
 * failures to the result instead of throwing. It first checks that both batches exist, share a
 * year and center, and are different. It stops there if any of those checks fail. Otherwise it
 * checks each palette's kilos against its assignments on the origin batch and, for palettes that
 * have a weighing, against weighed weights. Finally it checks free capacity on the destination
 * batch from its dock line status.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Info.Business.HarvestFollowUp.Palettes;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Model.HarvestFollowUp.Dock;
using Id.Common.Validation;
using BriroDor.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock.Validator
{
    internal class PaletteBatchesTransferValidator :
        AbstractAsyncValidator<PaletteBatchTransfer>
    {
        private readonly IDalApports dal;

        public PaletteBatchesTransferValidator(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// The five basic checks all run before any return, so the caller sees every one of these
        /// problems together.
        /// </summary>
        protected override async Task DoValidation(PaletteBatchTransfer obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            var batchManager = ManagerFactory.GetManager<IGrapesBatchManager>();
            if (!await batchManager.CheckIfExistsAsync(
                dal.Dal,
                new GrapeBatchPk()
                {
                    Year = obj.OriginBatch.Year,
                    Center = obj.OriginBatch.Center,
                    BatchNumber = obj.OriginBatch.Number
                }))
            {
                result.AddFailure(new ValidationFailure($"Le lot source {obj.OriginBatch.Year}/{obj.OriginBatch.Center}/{obj.OriginBatch.Number} n'existe pas"));
            }

            if (!await batchManager.CheckIfExistsAsync(
                dal.Dal,
                new GrapeBatchPk()
                {
                    Year = obj.DestinationBatch.Year,
                    Center = obj.DestinationBatch.Center,
                    BatchNumber = obj.DestinationBatch.Number
                }))
            {
                result.AddFailure(new ValidationFailure($"Le lot de destination {obj.DestinationBatch.Year}/{obj.DestinationBatch.Center}/{obj.DestinationBatch.Number} n'existe pas"));
            }

            if (!obj.OriginBatch.Year.Equals(obj.DestinationBatch.Year))
            {
                result.AddFailure(new ValidationFailure($"Le lot d'origine et le lot de destination ne sont pas de la même année"));
            }

            if (!obj.OriginBatch.Center.Equals(obj.DestinationBatch.Center))
            {
                result.AddFailure(new ValidationFailure($"Le lot d'origine et le lot de destination ne sont pas sur le même centre"));
            }

            // Compares the whole identifiers, whereas the two checks above compare only year and
            // center.
            if (obj.OriginBatch.Equals(obj.DestinationBatch))
            {
                result.AddFailure(new ValidationFailure($"Le lot d'origine et le lot de destination doivent être différents"));
            }

            // Palette and capacity lookups below assume two existing, distinct batches in the same
            // year and center.
            if (!result.IsValid)
            {
                return;
            }

            // Palette failures do not stop the capacity check, so both kinds of failure can be
            // reported together.
            await CheckPalettes(obj, result);

            var statusProvider = new DockLinesStatusProvider(dal);
            var statuses = await statusProvider.GetStatuses(new DockLineStatusOptions()
            {
                Year = obj.DestinationBatch.Year,
                Center = obj.DestinationBatch.Center,
                Batches = [obj.DestinationBatch.Number]
            });

            // Flattens the batch statuses of every returned dock line and keeps the entry for the
            // destination number.
            var status = statuses.Where(s => s.Batches != null)
                .SelectMany(s => s.Batches!)
                .ToList()
                ?.FirstOrDefault(s => s.BatchNumber.Equals(obj.DestinationBatch.Number));
            // No status means the destination batch was not found in any dock line status, so its
            // capacity cannot be checked.
            if (status == null)
            {
                result.AddFailure(new ValidationFailure($"Le lot de destination {obj.DestinationBatch.Number} ne peut pas être utilisé"));
                return;
            }

            // A null Usage counts as nothing assigned. Example: capacity 10000 with 7500 assigned
            // leaves 2500; palettes of 1500 and 1200 total 2700, so the check fails.
            var freeCapacity = status.BatchCapacity - (status.Usage?.TotalAssignment ?? 0m);
            var toAssign = obj.Palettes.Sum(x => x.Value);
            if (freeCapacity < toAssign)
            {
                result.AddFailure(new ValidationFailure($"Le lot de destination {obj.DestinationBatch.Number} ne peut pas être utilisé, {freeCapacity} kg restant pour {toAssign} kg à transférer"));
            }
        }

        /// <summary>
        /// Used only to build messages; a palette that is not found yields null, which prints as
        /// empty text in the interpolated messages.
        /// </summary>
        private async Task<string?> GetPaletteDisplayCode(string year, string ident)
        {
            var reader = new PaletteReader(dal);
            var palette = await reader.GetPaletteInformations(year, ident, false, false, false);
            return palette?.ExternalCode;
        }

        private async Task CheckPalettes(PaletteBatchTransfer obj, ValidationResult result)
        {
            // Weighing weights for every palette in the transfer are fetched in one query before
            // the loop.
            var palettesInBills = await GetPalettesWeightInBills(obj.Palettes);

            var weighingWorker = new PaletteWeighingWorker(dal);

            foreach (var transfer in obj.Palettes)
            {
                // Keeps only this palette's assignments to the origin batch from the
                // caller-supplied list.
                var assignments = obj.PalettesAssignments
                    .Where(a => a.ANNEEV_XX.Equals(obj.OriginBatch.Year) &&
                    a.CNTPES_XX.Equals(obj.OriginBatch.Center) &&
                    a.NUMLOT_LO.Equals(obj.OriginBatch.Number) &&
                    a.IDTPAL_MP.Equals(transfer.Key)).ToList();
                if (assignments == null || assignments.Count == 0)
                {
                    result.AddFailure(new ValidationFailure($"La palette { await GetPaletteDisplayCode(obj.OriginBatch.Year, transfer.Key) } n'est pas liée au lot {obj.OriginBatch.Number}"));

                }

                // Example: origin assignments of 400 and 300 give 700, so moving 800 kilos of this
                // palette fails.
                var sum = (decimal)assignments.Sum(a => a.QTEPAL_PL);
                if (transfer.Value > sum)
                {
                    result.AddFailure(new ValidationFailure(string.Format("Il n'y a pas assez de kilos associés au lot {0} pour la palette {1} ({2} actuellement sur le lot, {3} à transférer)",
                        obj.OriginBatch.Number,
                        await GetPaletteDisplayCode(obj.OriginBatch.Year, transfer.Key),
                        sum,
                        transfer.Value)));

                }

                // Palettes with a weighing must also keep assignments, weighing and palette weight
                // equal.
                if (palettesInBills.TryGetValue(transfer.Key, out var inBills))
                {
                    // Sums this palette's assignments across every batch in the list, not just the
                    // origin.
                    var allAssignments = obj.PalettesAssignments.Where(a => a.IDTPAL_MP.Equals(transfer.Key)).Sum(a => (decimal)a.QTEPAL_PL);
                    if (inBills != allAssignments)
                    {
                        result.AddFailure(new ValidationFailure($"La palette { await GetPaletteDisplayCode(obj.OriginBatch.Year, transfer.Key) } est présente en pesée. Le poids en pesée ({inBills.ToString("0")} kilos) doit être identique aux affectations (actuellement {allAssignments.ToString("0")} kilos)"));
                    }

                    // The palette's net weight must match the weight recorded in the weighing.
                    var weighing = await weighingWorker.GetWeighingForPalette(obj.OriginBatch.Year, transfer.Key);
                    if (inBills != weighing.NetWeight)
                    {
                        result.AddFailure(new ValidationFailure($"La palette { await GetPaletteDisplayCode(obj.OriginBatch.Year, transfer.Key) } est présente en pesée. Le poids en pesée ({inBills.ToString("0")} kilos) doit être identique au poids de la palette ({weighing.NetWeight.ToString("0")} kilos)"));
                    }
                }
            }
        }

        /// <summary>
        /// Maps each palette identifier, taken from the first break value, to its net weight on the
        /// External break; ToDictionary throws if two breaks share that value.
        /// </summary>
        private async Task<IDictionary<string, decimal>> GetPalettesWeightInBills(IDictionary<string, decimal> palettes)
        {
            var manager = ManagerFactory.GetManager<IWeighingPaletteManager>();
            var options = new Id.Common.Query.FindOptions();
            options.Where(Id.Common.Query.Criteria.Criteria.In(
                CalreRex.Data.Entities.Model.PbprappFields.IDTPAL_MP,
                palettes.Keys));
            var breaks = await manager.GetWeighingBreaks(dal.Dal,
                options,
                [WeighingPaletteBreakCriterion.External]);
            return breaks.ToDictionary(x => x.Breaks[0], x => x.NetWeight);
        }
    }

    /// <summary>
    /// Palettes maps a palette identifier to the kilos to move; PalettesAssignments can hold rows
    /// for other batches, and the validator filters them itself.
    /// </summary>
    internal class PaletteBatchTransfer
    {
        public required GrapeBatchIdentifier OriginBatch { get; init; }

        public required GrapeBatchIdentifier DestinationBatch { get; init; }

        public required IDictionary<string, decimal> Palettes { get; init; }

        public required IList<Data.Entities.Model.ppallot> PalettesAssignments { get; init; }
    }

}
