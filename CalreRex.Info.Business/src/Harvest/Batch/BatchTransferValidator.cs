/*
 * Validates a batch transfer request by adding failures to one shared result instead of stopping
 * at the first error. It checks that source and destination are in the same year and are different
 * batches, loads both batches read-only, and checks that the weighing machine exists: either the
 * one given or a default transfer machine at the destination center. It then checks the marc
 * assigned to the source batch. Finally it checks the lines: the helper reloads them, and each
 * must be on the source batch, be compatible with the destination, and fit within the
 * destination's remaining capacity. A missing batch is reported but validation goes on, so the
 * later checks receive null batches and guard against them.
 */
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using BriroDor.Base;
using BriroDor.Validation;
using CalreRex.Info.Model.Harvest;
using Id.Common.Query;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Info.Model.Harvest;
using Id.Common;
using Id.Common.Condition;
using Id.Common.Query.Filter;
using Id.Common.Validation;
using Id.Common.Mapping;
using Id.Common.Query.Criteria;
using CalreRex.Info.Business.Harvest.Marc;

namespace CalreRex.Info.Business.Harvest.Batch
{
    public class BatchTransferValidator : AbstractAsyncValidator<BatchTransferModel>
    {
        private readonly IDalApports dal;

        public BatchTransferValidator(IDalApports dal)
        {
            this.dal = dal;
        }

        protected async override Task DoValidation(BatchTransferModel obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            // Transfers between different years are rejected, but validation continues so every
            // problem is reported together.
            if (obj.Source.Year != obj.Destination.Year)
            {
                result.AddFailure(new ValidationFailure("Les lots doivent être sur la même année"));
            }

            // If the source equals the destination, the request would move lines onto the batch
            // they are already on.
            if (obj.Source.Equals(obj.Destination))
            {
                result.AddFailure(new ValidationFailure("Les lots doivent être différents"));
            }

            var manager = ManagerFactory.GetManager <IGrapesBatchManager>();
            // A batch that is not found comes back as null; it is reported here and passed on to
            // the later checks.
            var sourceBatch = await manager.GetByCode(dal.Dal, CreateBatchPk(obj.Source)).ReadOnly().GetObjectAsync();

            if (sourceBatch == null)
            {
                result.AddFailure(new ValidationFailure("Le lot source n'existe pas"));
            }

            var destinationBatch = await manager.GetByCode(dal.Dal, CreateBatchPk(obj.Destination)).ReadOnly().GetObjectAsync();

            if (destinationBatch == null)
            {
                result.AddFailure(new ValidationFailure("Le lot de destination n'existe pas"));
            }

            // A machine that is named explicitly must exist at the destination center.
            if (!string.IsNullOrEmpty(obj.WeighingMachine))
            {
                var machinecondition = new DataExistsCondition<pbascul>(dal.Dal);
                await CheckAsync(result, machinecondition, new WeighingMachinePk { Center = obj.Destination.Center, Code = obj.WeighingMachine },
                    nameof(obj.WeighingMachine), "La bascule cible n'existe pas");
            }
            else
            {
                // With no machine named, the destination center must have at least one machine
                // flagged for transfers to serve as the default.
                var options = new FindOptions();
                options.Where(Criteria.Equals(PbasculFields.CODCEN_CN, obj.Destination.Center))
                    .And(Criteria.Equals(PbasculFields.TRANSF_BC, true));

                var m = ManagerFactory.GetManager<IWeighingMachineManager>();

                if (!await m.CheckIfExistsAsync(dal.Dal, options))
                {
                    result.AddFailure(new ValidationFailure("La bascule n'est pas spécifiée et il n'existe pas de bascule par défaut pour le centre " + obj.Destination.Center));
                }
            }

            // Both checks run even when a batch was not found; each one handles a null batch
            // itself.
            await CheckAssignedMarc(sourceBatch, result);

            await CheckLines(obj, sourceBatch, destinationBatch, result);
        }

        private async Task CheckLines(BatchTransferModel obj, pbplots sourceBatch, pbplots destinationBatch, ValidationResult result)
        {
            // Without lines nothing can be loaded or summed, so this reports one failure and
            // stops.
            if (obj.Lines == null || obj.Lines.Count == 0)
            {
                result.AddFailure(new ValidationFailure("Il faut au moins une ligne à transférer"));
                return;
            }

            foreach (var detail in obj.Lines)
            {
                // Only quantities that are given are checked; a missing quantity later falls back
                // to the full net weight.
                if (detail.Quantity.HasValue)
                {
                    result.Check(Conditions.IsGreaterThan(0.0m), () => detail.Quantity.Value, "La quantité à transférer doit être positive");
                }
            }


            var helper = new BatchTransferHelper(dal);
            // check lines
            var lines = await helper.GetVentilationLines(obj);

            // Every transfer line must match exactly one stored line. Any difference in the count
            // produces one failure and skips the per-line checks.
            if (lines.Count != obj.Lines.Count)
            {
                result.AddFailure(new ValidationFailure("Certaines lignes de pesée n'ont pas pu être lues"));
                return;
            }

            // Compatibility and capacity depend on the destination batch; its absence has already
            // been reported.
            if (destinationBatch == null)
            {
                return;
            }

            decimal toTransfer = 0;
            var m = ManagerFactory.GetManager<IGrapesBatchManager>();
            var batch = destinationBatch.MapTo<GrapeBatchInfo>();

            // The tester compares each weighing against the destination batch, and its failures
            // are merged into the shared result.
            var tester = new GrapeBatchCompatibilityTester(dal, batch);

            var weighings = lines.MapToList<CalreRex.Data.Entities.Manager.Harvest.Weighing.WeightLineData, WeighingDetailLineInfo>();
            foreach (var weighing in weighings)
            {
                // The query already limited year and center, so only the batch number needs
                // checking here.
                if (weighing.Ventilation.Batch != obj.Source.Number)
                {
                    result.AddFailure(new ValidationFailure($"La ligne {weighing.Ventilation.LineNumber} de la palette {weighing.Palette.Identifier} (bon {weighing.Header.BillNumber}) n'est pas sur le lot d'origine"));
                }

                var r = await tester.Validate(weighing);
                result.Merge(r);

                // Sums either the requested quantity or the full net weight for each line.
                toTransfer += helper.GetQuantityToTransfer(weighing, obj.Lines);
            }

            // Example: with Capacity 10000 and DeliveredKilos 8000, 2000 kg remain; a transfer of
            // 2500 fails, while exactly 2000 passes.
            if (toTransfer > batch.Capacity - batch.DeliveredKilos)
            {
                result.AddFailure(new ValidationFailure($"La quantité à transférer ({toTransfer} Kg) est supérieure à la capacité restante du lot ({batch.Capacity-batch.DeliveredKilos} Kg)"));
            }
        }

        private async Task CheckAssignedMarc(pbplots batch, ValidationResult result)
        {
            // A batch that was not found, or one with no marc assigned, has nothing to check.
            if (batch == null || string.IsNullOrEmpty(batch.NOMARC_MA))
            {
                return;
            }

            var helper = new MarcHelper(dal);

            // The two marc checks are independent, so both failures can be reported.
            if (await helper.IsTakenOff(batch.ANNEEV_XX, batch.CODCEN_CN, batch.NOMARC_MA))
            {
                result.AddFailure(new ValidationFailure($"Le lot {batch.NUMLOT_LO} est affecté au marc {batch.NOMARC_MA} qui a subi des enlèvements"));
            }
            if (await helper.HasReceipts(batch.ANNEEV_XX, batch.CODCEN_CN, batch.NOMARC_MA))
            {
                result.AddFailure(new ValidationFailure($"Le lot {batch.NUMLOT_LO} est affecté au marc {batch.NOMARC_MA}, des acquits sont saisis pour ce marc"));
            }
        }

        private IPrimaryKey<pbplots> CreateBatchPk(CalreRex.Info.Model.HarvestFollowUp.GrapeBatchIdentifier batch)
        {
            // Builds the batch primary key from the identifier's year, center and number.
            return new GrapeBatchPk { Year = batch.Year, Center = batch.Center, BatchNumber = batch.Number };
        }
    }
}
