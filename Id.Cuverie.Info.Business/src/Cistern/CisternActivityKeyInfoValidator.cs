/*
 * Validates the key of a cistern activity: driver, date, hour and event code are required, date
 * and hour must parse in fixed formats, and the driver, event, third party and shipping plan codes
 * must each match an existing row. Each lookup runs only when its value is present, so a null
 * value gives one required-field failure rather than a failed lookup as well.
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
using System.Globalization;

namespace Id.Cuverie.Info.Business.Cistern;

public class CisternActivityKeyInfoValidator : AbstractAsyncValidator<CisternActivityKeyInfo>
{
	private ILanteNiaDal dal;
	public CisternActivityKeyInfoValidator(ILanteNiaDal dal)
	{
		this.dal = dal;
	}
	protected override async Task DoValidation(CisternActivityKeyInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
	{
		Check<CisternActivityKeyInfo>(result, Conditions.IsNotNull<CisternActivityKeyInfo>(), obj, "CisternActivityKeyInfo", "L'objet CisternActivityKeyInfo ne peut pas être null");

		// Failures are reported under the keys given here, such as CodeChauffeur and Heure, rather
		// than the property names.
		Check<string>(result, Conditions.IsRequired<string>(), obj?.Driver, "CodeChauffeur", "Le code chauffeur n'est pas renseigné");
		Check<string>(result, Conditions.IsRequired<string>(), obj?.Date, "Date", "La date n'est pas renseignée");
		Check<string>(result, Conditions.IsRequired<string>(), obj?.Hour, "Heure", "L'heure n'est pas renseignée");
		Check<string>(result, Conditions.IsRequired<string>(), obj?.EventCode, "CodeEvent", "Le code évènement n'est pas renseigné");
		if (obj?.Driver != null)
		{
			await CheckAsync(result, new DataExistsCondition<chauff>(dal), new DriverPk() { Code = obj?.Driver }, "CodeChauffeur", "Le code chauffeur n'existe pas");
		}

		if (obj?.Date != null)
		{
			// Expects eight digits in year, month, day order with no separators; the invariant
			// culture keeps parsing independent of the server's locale.
			if (!DateTime.TryParseExact(obj?.Date, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
			{

				result.AddFailure(new ValidationFailure("Date", obj?.Date, "La date n'est pas valide"));
			}
		}
		if (obj?.Hour != null)
		{
			// Expects a 24-hour time of four digits with no separator, such as 0930 or 1745; 2400
			// fails.
			if (!DateTime.TryParseExact(obj?.Hour, "HHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
			{

				result.AddFailure(new ValidationFailure("Heure", obj?.Hour, "L'heure n'est pas valide"));
			}
		}
		if (obj?.EventCode != null)
		{
			await CheckAsync(result, new DataExistsCondition<mceven>(dal), new CisternEventPk() { Code = obj?.EventCode }, "CodeEvent", "Le code évènement n'existe pas");
		}

		// Third party and shipping plan are optional, so only non-empty values are looked up.
		if (!string.IsNullOrEmpty(obj?.Third))
		{
			await CheckAsync(result, new DataExistsCondition<tiers>(dal), new ThirdPk() { Code = obj?.Third }, "CodeTiers", "Le code tiers n'existe pas");
		}

		if (!string.IsNullOrEmpty(obj?.ShippingPlan))
		{
			// The shipping plan code is looked up as a movement identifier.
			await CheckAsync(result, new DataExistsCondition<mvtent>(dal), new MovementPk() { Identifier = obj?.ShippingPlan }, "CodePlan", "Le code de plan de chargement n'existe pas");
		}

	}


}
