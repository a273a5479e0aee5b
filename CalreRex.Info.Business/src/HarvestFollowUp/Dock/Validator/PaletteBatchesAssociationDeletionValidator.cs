/*
 * Declares the async validator for removing batch associations from a palette. Its validation step
 * adds no failure, so every deletion request passes, and the injected dal is not kept.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Validation;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock.Validator
{
    internal class PaletteBatchesAssociationDeletionValidator : AbstractAsyncValidator<PaletteBatchAssociationDeletion>
    {
        public PaletteBatchesAssociationDeletionValidator(IDalApports dal)
        {
        }

        protected override async Task DoValidation(PaletteBatchAssociationDeletion obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            // Nothing to do
        }
    }
}
