/*
 * Validates a cistern activity by first running the key validator on the same object, result and
 * data layer, then requiring a cistern code that matches an existing cistern row.
 */
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Manager.Driver;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Cistern;
using BriroDor.Base;
using BriroDor.Validation;

namespace Id.Cuverie.Info.Business.Cistern;

public class CisternActivityInfoValidator : AbstractAsyncValidator<CisternActivityInfo>
{
	private readonly ILanteNiaDal dal;

	public CisternActivityInfoValidator(ILanteNiaDal dal)
	{
		this.dal = dal;
	}
	protected override async Task DoValidation(CisternActivityInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
	{
		Check<CisternActivityInfo>(result, Conditions.IsNotNull<CisternActivityInfo>(), obj, "CisternActivityInfo", "L'objet CisternActivityInfo ne peut pas être null");

		// Runs even when obj is null, so the key validator adds its own null failure too.
		await new CisternActivityKeyInfoValidator(dal).Validate(obj, result, cancellationToken);
		Check<string>(result, Conditions.IsRequired<string>(), obj?.CodeCiterne, "CodeCiterne", "Le code citerne n'est pas renseigné");
		// The existence lookup runs only when a code is present, so a missing code is reported
		// only as a required-field failure.
		if (obj?.CodeCiterne != null)
		{
			await CheckAsync(result, new DataExistsCondition<citerne>(dal), new CisternPk() { Code = obj?.CodeCiterne }, "CodeCiterne", "Le code citerne n'existe pas");
		}
	}
}
