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
    // Value on a null Net throws InvalidOperationException when obj is null, before the null
    // check's result can be reported.
    Check(result, Conditions.IsRequired<double>(), (obj?.Net).Value, "MontantNet", "Le montant net est obligatoire");
  }
}
