/*
 * Before an import, refuses a marc whose existing weighing call header already has volume being
 * removed or removed, using the same two checks and messages as the deletion validator. It then
 * applies the general marc checks from MarcInfoValidator.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Marc;
using Id.Common.Validation;
using BriroDor.Base;

#nullable disable
namespace Id.Cuverie.Info.Business.Marc;

internal class WeighingCallMarcInfoValidator(IDalCuverie dal) : MarcInfoValidator(dal)
{
	protected override async Task DoValidation(MarcInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
	{
		planap entity = await ManagerFactory.GetManager<IWeighingCallHeaderManager>().GetByCode(dal.Dal, new WeighingCallHeaderPk
		{
			Third = obj.Identifier.Press,
			Marc = obj.Identifier.MarcNumber
		}).GetObjectAsync();
		planap header = entity;
		if (header != null)
		{
			if (header.VOLAFF_PL > 0.0)
			{
				result.AddFailure(new ValidationFailure("NumeroMarc", obj.Identifier.MarcNumber, "Le marc est en cours d'enlèvement : " + obj.Identifier.Press + "." + obj.Identifier.MarcNumber));
			}
			if (header.VOLENL_PL > 0.0)
			{
				result.AddFailure(new ValidationFailure("NumeroMarc", obj.Identifier.MarcNumber, "Le marc a été enlevé : " + obj.Identifier.Press + "." + obj.Identifier.MarcNumber));
			}
		}
		// The base checks run even when a failure was added above, so the result gathers every
		// failure together.
		await base.DoValidation(obj, result);
	}
}
