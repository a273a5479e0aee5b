/*
 * Validates a renewal detail: the object, its third and its date are checked, then its amounts and
 * its ventilation go to their own validators, all writing into one shared result.
 */
using Id.Common.Condition;
using Id.Common.Validation;
using CalreRex.Info.Model.Facturation;

namespace CalreRex.Info.Business.Facturation;

public class TimelineRenewalDetailValidator : AbstractAsyncValidator<TimelineRenewalDetailInfo>
{
  protected override async Task DoValidation(TimelineRenewalDetailInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
  {
    Check(result, Conditions.IsNotNull<TimelineRenewalDetailInfo>(), obj, "DetailRepriseEcheanceInfo", "L'objet DetailRepriseEcheanceInfo ne peut pas être null");

    Check(result, Conditions.IsRequired<string>(), obj?.Third, "Tiers", "Le tiers est obligatoire");

    // Date is passed as a nullable so that a missing date, or a null obj, is reported as a
    // validation error.
    Check(result, Conditions.IsRequired<DateTime?>(), obj?.Date, "DateEcheance", "La date d'écheance est obligatoire");

    // After each nested validation, any error in the shared result, including those above, throws
    // DataValidationException, so a failure skips the ventilation check; a null obj gives null
    // amounts and throws here.
    await Validate(obj?.Amounts, result);
    await Validate(obj?.Ventilation, result);
  }

  private async Task Validate(TimelineAmountInfo montantsEcheanceInfo, ValidationResult result)
  {
    var validator = new TimelineAmountValidator();
    await validator.Validate(montantsEcheanceInfo, result);
    if (!result.IsValid)
    {
      throw new DataValidationException(result);
    }
  }

  private async Task Validate(PaymentTermsInfo ventilationRepriseEcheanceInfo, ValidationResult result)
  {
    var validator = new PaymentTermsValidator();
    await validator.Validate(ventilationRepriseEcheanceInfo, result);
    if (!result.IsValid)
    {
      throw new DataValidationException(result);
    }
  }
}
