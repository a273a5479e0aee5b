/*
 * Validates an inventory observation. After the base checks, it rejects a new observation whose
 * code is already used.
 */
using Id.Common.Validation;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Base;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Inventory
{
    public class InventoryObservationValidator : AbstractTabledValidator<InventoryObservationInfo>
    {
        public InventoryObservationValidator(ILanteNiaDal dal, InventoryObservationInfo previousObject) : base(dal, previousObject)
        {
        }

        protected override async Task DoValidation(InventoryObservationInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            await base.DoValidation(obj, result);
            // A null previousObject means the observation is being created. Updates and empty
            // codes skip the uniqueness lookup.
            if(!string.IsNullOrEmpty(obj.Code) && previousObject == null)
            {
                // A duplicate code is reported on the field "code" with the offending value.
                if (await ManagerFactory.GetManager<IInventoryObservationManager>().GetByCode(dal, new InventoryObservationPk { Code = obj.Code }).GetObjectAsync() != null)
                    result.AddFailure(new ValidationFailure("code", obj.Code, "Ce code est déjà utilisé"));
            }
        }
    }
}
