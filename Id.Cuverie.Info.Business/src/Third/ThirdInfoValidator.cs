/*
 * Validates a ThirdInfo asynchronously; its only check is that the object is not null, reported
 * under the name ThirdInfo.
 */
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Cuverie.Model.Third;

namespace Id.Cuverie.Info.Business.Third
{
  public class ThirdInfoValidator : AbstractAsyncValidator<ThirdInfo>
  {
    protected override async Task DoValidation(ThirdInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
      Check(result, Conditions.IsNotNull<ThirdInfo>(), obj, "ThirdInfo", "L'objet ThirdInfo ne peut pas être null");
    }
  }
}
