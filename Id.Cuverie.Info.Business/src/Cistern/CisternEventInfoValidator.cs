/*
 * Validates a CisternEventInfo with a single rule: the object must not be null, otherwise a
 * failure named "CisternEventInfo" is added to the result.
 */
using System.Threading.Tasks;
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Cuverie.Model.Cistern;

namespace Id.Cuverie.Info.Business.Cistern;

public class CisternEventInfoValidator : AbstractAsyncValidator<CisternEventInfo>
{
    public CisternEventInfoValidator()
    {
    }

    protected override async Task DoValidation(CisternEventInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        Check(result, Conditions.IsNotNull<CisternEventInfo>(), obj, "CisternEventInfo", "L'objet CisternEventInfo ne peut pas être null");
    }
}
