/*
 * Async validator for ShippingPlanEntInfo with a single rule, checked through the base class's
 * Check into the shared result: the object must not be null. It never awaits, so its task
 * completes synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using Id.Common.Validation;
using Id.Cuverie.Model.ShippingPlan;
using Id.Common.Exceptions.Service;
using Id.Common.Condition;

namespace Id.Cuverie.Info.Business.ShippingPlan
{
    public class ShippingPlanEntInfoValidator : AbstractAsyncValidator<ShippingPlanEntInfo>
    {
        #region Méthodes

        protected override async Task DoValidation(ShippingPlanEntInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            Check(result, Conditions.IsNotNull<ShippingPlanEntInfo>(), obj, "ShippingPlanEntInfo", "L'objet ShippingPlanEntInfo ne peut pas être null");
        }
        #endregion
    }
}
