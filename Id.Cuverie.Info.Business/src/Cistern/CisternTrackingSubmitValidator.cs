/*
 * Validates a CisternTrackingSubmitInfo by requiring CodeCiterne.
 */
using System.Threading.Tasks;
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Cuverie.Model.Cistern;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Cistern;

public class CisternTrackingSubmitValidator : AbstractAsyncValidator<CisternTrackingSubmitInfo>
{
	private ILanteNiaDal dal;

	public CisternTrackingSubmitValidator(ILanteNiaDal dal)
	{
		this.dal = dal;
	}

	protected override async Task DoValidation(CisternTrackingSubmitInfo obj, ValidationResult result, CancellationToken cancellationToken = default(CancellationToken))
	{
		// A missing CodeCiterne adds a failure named "CodeCiterne". No other field of the
		// submission is checked here.
		Check(result, Conditions.IsRequired<string>(), obj.CodeCiterne, "CodeCiterne", "la citerne est obligatoire");
	}
}
