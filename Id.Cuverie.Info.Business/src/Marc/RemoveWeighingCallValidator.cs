/*
 * Rejects deleting a marc whose weighing call header, looked up by press and marc number, shows
 * volume being removed (VOLAFF_PL) or already removed (VOLENL_PL) above zero. A missing header
 * passes with no failure.
 */
using Id.Cuverie.Data.Entities.Manager;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Model.Marc;
using Id.Common.Validation;
using BriroDor.Base;

#nullable disable
namespace Id.Cuverie.Info.Business.Marc;

internal class RemoveWeighingCallValidator : AbstractAsyncValidator<MarcIdentifierInfo>
{
	protected ILanteNiaDal dal;

	public RemoveWeighingCallValidator(ILanteNiaDal dal)
	{
		this.dal = dal;
	}

	protected override async Task DoValidation(MarcIdentifierInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
	{
		// The marc number is used as given; the importer pads it to ten characters before this
		// runs.
		var entity = await ManagerFactory.GetManager<IWeighingCallHeaderManager>().GetByCode(dal, new WeighingCallHeaderPk
		{
			Third = obj.Press,
			Marc = obj.MarcNumber
		}).GetObjectAsync();
		var header = entity;
		if (header != null)
		{
			// The two checks are independent, so a header with both volumes positive yields two
			// failures.
			if (header.VOLAFF_PL > 0.0)
			{
				result.AddFailure(new ValidationFailure("NumeroMarc", obj.MarcNumber, "Le marc est en cours d'enlèvement : " + obj.Press + "." + obj.MarcNumber));
			}
			if (header.VOLENL_PL > 0.0)
			{
				result.AddFailure(new ValidationFailure("NumeroMarc", obj.MarcNumber, "Le marc a été enlevé : " + obj.Press + "." + obj.MarcNumber));
			}
		}
	}
}
