using Id.Common.Condition;
using Id.Common.Validation;
using CalreRex.Info.Model.Facturation;

namespace CalreRex.Info.Business.Facturation;

public class PaymentTermsValidator : AbstractAsyncValidator<PaymentTermsInfo>
{
  /// <summary>
  /// Checks that the object exists, has a third party and has a net amount.
  /// </summary>
  protected override async Task DoValidation(PaymentTermsInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
  {
    Check(result, Conditions.IsNotNull<PaymentTermsInfo>(), obj, "VentilationRepriseEcheanceInfo", "L'objet VentilationRepriseEcheanceInfo ne peut pas être null");
    Check(result, Conditions.IsRequired<string>(), obj?.Third, "Tiers", "Le tiers est obligatoire");
    // Net is passed as a nullable so that a missing amount, or a null obj, is reported
    // as a validation error.
    Check(result, Conditions.IsRequired<double?>(), obj?.Net, "MontantNet", "Le montant net est obligatoire");
  }
}
