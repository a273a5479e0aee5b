/*
 * Validates a timeline amount object by adding one error to the shared result when it is null; its
 * fields are not checked.
 */
using Id.Common.Condition;
using Id.Common.Validation;
using CalreRex.Info.Model.Facturation;

namespace CalreRex.Info.Business.Facturation;

public class TimelineAmountValidator : AbstractAsyncValidator<TimelineAmountInfo>
{
  protected override async Task DoValidation(TimelineAmountInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
  {
    Check(result, Conditions.IsNotNull<TimelineAmountInfo>(), obj, "MontantsEcheanceInfo", "L'objet MontantsEcheanceInfo ne peut pas être null");
  }
}
