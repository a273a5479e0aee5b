/*
 * Validates history records of palette and batch actions and forbids deleting them, by overriding
 * the base worker's two async validator factories. The edit validator always checks the user and
 * batch key, then adds checks that depend on the action type.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Condition;
using Id.Common.Info.Business.Worker;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Service.Base;
using System.Linq.Expressions;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock
{
    public class ActionHistoryWorker : BasicApportsDataWorker<ActionHistoryInfo, phislot>
    {
        public ActionHistoryWorker(IDalWrapper dal) : base(dal, null)
        {
        }

        protected override IAsyncValidator<ActionHistoryInfo> GetDeletionValidator()
        {
            // The lambda ignores the object and always adds a failure, so every deletion attempt
            // fails validation and history entries cannot be removed through this worker.
            return new FuncAsyncValidator<ActionHistoryInfo>(async (obj, result) =>
            {
                result.AddFailure(new ValidationFailure("Impossible de supprimer un élément de l'historique"));
            });
        }

        protected override IAsyncValidator<ActionHistoryInfo> GetValidator(UpdateContext updateContext)
        {
            return new FuncAsyncValidator<ActionHistoryInfo>(async (obj, result) =>
            {
                result.Check(Conditions.IsRequired<string>(), () => obj.User, "L'utilisateur est obligatoire");
                result.Check(Conditions.IsRequired<GrapeBatchIdentifier>(), () => obj.Batch, "Le lot est obligatoire");

                // Without this guard, the three key checks would read a null Batch. A missing
                // batch is already reported by the check above.
                if (obj.Batch is not null)
                {
                    result.Check(Conditions.IsRequired<string>(), () => obj.Batch.Year, "L'année est obligatoire");
                    result.Check(Conditions.IsRequired<string>(), () => obj.Batch.Center, "Le centre obligatoire");
                    result.Check(Conditions.IsRequired<string>(), () => obj.Batch.Number, "Le numéro de lot est obligatoire");
                }

                // The extra required fields depend on the kind of action being recorded.
                switch (obj.ActionType)
                {
                    case PaletteBatchActionType.PaletteAssignment:
                        result.Check(Conditions.IsRequired<string>(), () => obj.PaletteIdentifier, "La palette est obligatoire");
                        // A strict greater-than check, so 0 kilos fails and 0.5 passes.
                        result.Check(Conditions.IsGreaterThan(decimal.Zero), () => obj.Kilos, "Le nombre de kilos est invalide");
                        break;
                    case PaletteBatchActionType.PaletteTransfer:
                        result.Check(Conditions.IsRequired<string>(), () => obj.PaletteIdentifier, "La palette est obligatoire");
                        result.Check(Conditions.IsGreaterThan(decimal.Zero), () => obj.Kilos, "Le nombre de kilos est invalide");
                        // A transfer needs both the palette and kilos checks of an assignment,
                        // plus the destination center and batch it moves to.
                        result.Check(Conditions.IsRequired<string>(), () => obj.DestinationCenter, "Le centre de destination est obligatoire");
                        result.Check(Conditions.IsRequired<string>(), () => obj.DestinationBatch, "Le lot de destination est obligatoire");
                        break;
                    // These types need only the user and batch checks. Any value not listed also
                    // gets no extra checks, since there is no default case.
                    case PaletteBatchActionType.BatchCreation:
                    case PaletteBatchActionType.BatchModification:
                    case PaletteBatchActionType.DockLineRelease:
                        break;
                }
            });
        }
    }
}
