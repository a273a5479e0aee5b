/*
 * Validates a weighing entry for one palette before it is saved, adding failures to the
 * ValidationResult passed in. DoValidation first checks the required values and that the crate and
 * palette type codes exist among the tare units. It then compares the entered weights with the
 * weights already recorded for the same palette, year and centre. Without the Quai profile, it
 * also rejects the entry if the palette is assigned to batches. CheckLocks runs last to report a
 * lock on the day and team. The palette record given to the constructor supplies every lookup key.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.HarvestFollowUp.Common;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Condition;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor;
using BriroDor.Base;
using BriroDor.Validation;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    internal class PaletteWeighingValidator : AbstractAsyncValidator<PaletteWeighingInfo>
    {
        private IDalApports dal;
        private pmcupal pal;

        public PaletteWeighingValidator(IDalApports dal, pmcupal pal)
        {
            this.dal = dal;
            this.pal = pal;
        }

        protected override async Task DoValidation(PaletteWeighingInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            // A net weight of zero or below fails here, since the condition is strictly greater
            // than zero.
            Check(result, Conditions.IsGreaterThan(decimal.Zero), obj.NetWeight, "PoidsNet", "le poids net est obligatoire");

            // An empty type code is accepted as is; only a non-empty code must match an existing
            // tare unit.
            if (!string.IsNullOrEmpty(obj.CrateType))
            {
                await Validation.CheckAsync(result, new DataExistsCondition<punites>(dal.Dal), new TareUnitPk { Code = obj.CrateType } as IPrimaryKey<punites>, "TypeCaisses", "Le type de caisses n'existe pas");
            }

            if (!string.IsNullOrEmpty(obj.PaletteType))
            {
                await Validation.CheckAsync(result, new DataExistsCondition<punites>(dal.Dal), new TareUnitPk { Code = obj.PaletteType } as IPrimaryKey<punites>, "TypePalettes", "Le type de palettes n'existe pas");
            }

            Check(result, Conditions.IsGreaterThan(0), (int)obj.CratesCount, "NombreCaisses", "le nombre de caisses est obligatoire");

            // A missing centre adds a failure but validation carries on, so the queries below
            // still run and filter on that missing centre.
            if (string.IsNullOrEmpty(pal.CENARR_MP))
            {
                result.AddFailure(new ValidationFailure("IdentifiantPalette", pal.IDTPAL_MP, "La palette n'est pas sur un centre"));
            }

            var weighingPaletteManager = ManagerFactory.GetManager<IWeighingPaletteManager>();
            var findOptions = new FindOptions();
            findOptions.Where(Criteria.Equals(PbprappFields.ANNEEV_XX, pal.ANNEEV_XX))
                       .And(Criteria.Equals(PbprappFields.CNTPES_XX, pal.CENARR_MP))
                       .And(Criteria.Equals(PbprappFields.IDTPAL_MP, pal.IDTPAL_MP));
            // When no situation is returned, both weight comparisons are skipped.
            var weighings = await weighingPaletteManager.GetWeighingSituation(dal.Dal, findOptions);
            if (weighings != null)
            {
                // A gross weight of zero or less counts as not entered and is not compared. For
                // example, entering 900 kg when 1,000 kg is recorded adds a warning rather than
                // blocking.
                if (obj.GrossWeight > 0 && obj.GrossWeight < weighings.GrossWeight)
                {
                    result.AddFailure(new ValidationFailure("PoidsBrut", obj.GrossWeight, $"Le poids brut est de {obj.GrossWeight:N0} kg, il y a {weighings.GrossWeight:N0} kg dans les pesées", FailureLevel.Warning));
                }

                // No zero guard is needed here because a non-positive net weight already failed
                // the first check.
                if (obj.NetWeight < weighings.NetWeight)
                {
                    result.AddFailure(new ValidationFailure("PoidsNet", obj.NetWeight, $"Le poids net est de {obj.NetWeight:N0} kg, il y a {weighings.NetWeight:N0} kg dans les pesées", FailureLevel.Warning));
                }
            }

            var profileHelper = new ProfileHelper(dal.Dal, UserHelper.CreateUserContext());
            // Users with the Quai profile skip the batch check and may change the weight of a
            // palette already assigned to batches.
            if (!await profileHelper.IsProfile(WorkflowStep.Quai))
            {
                // checks if the palettes are linked with batch, then edition is not allowed
                var paletteBatchAssignmentManager =
                    ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();

                var findOptions1 = new FindOptions();
                findOptions1.Where(Criteria.Equals(PpallotFields.ANNEEV_XX, pal.ANNEEV_XX))
                    .And(Criteria.Equals(PpallotFields.CNTPES_XX, pal.CENARR_MP))
                    .And(Criteria.Equals(PpallotFields.IDTPAL_MP, pal.IDTPAL_MP));

                if (await paletteBatchAssignmentManager.CheckIfExistsAsync(dal.Dal, findOptions1))
                {
                    // This error is attached to the net weight field, although it blocks any
                    // change to the weighing.
                    result.AddFailure(new ValidationFailure("PoidsNet", obj.NetWeight, "La palette est associée à des lots, le poids ne peut pas être modifié"));
                }
            }

            await CheckLocks(result);
        }

        private async Task CheckLocks(ValidationResult result)
        {
            var lockWorker = new LockWorker(dal);
            // The lock is looked up by the palette's day and team, not by the palette itself.
            var harvestFollowUpLockInfo = await lockWorker.GetLockInformations(pal.DATCUE_MP, pal.CODEQU_EQ);

            if (harvestFollowUpLockInfo != null)
            {
                // A null lock flag is treated as unlocked.
                if (harvestFollowUpLockInfo.WeightInformationsLocked.GetValueOrDefault())
                {
                    // This failure carries only a message, with no property name or value.
                    result.AddFailure(new ValidationFailure("Les pesées sont verrouillées pour la journée du " + harvestFollowUpLockInfo.Date.ToString("dd/MM/yyyy") + " et l'équipe " + harvestFollowUpLockInfo.HarvestTeam));
                }
            }
        }
    }
}
