/*
 * Wraps five palette validators behind one pattern: each method builds a fresh validator, collects
 * its findings into a ValidationResult, and throws a DataValidationException carrying that result
 * when anything fails. A method that returns normally means the input passed.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Model.HarvestFollowUp;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    internal class ValidationHelper
    {
	private readonly IDalApports dal;

	public ValidationHelper(IDalApports dal)
	{
	    this.dal = dal;
	}

	public async Task ValidatePalette(PaletteInfo palette)
	{
	    var v = new PaletteValidator(dal);
	    var res = new Id.Common.Validation.ValidationResult();

	    await v.Validate(palette, res);
	    if (!res.IsValid)
	    {
		throw new Id.Common.Validation.DataValidationException(res);
	    }
	}

	/// <summary>
	/// checkLastAction is passed to the validator as CheckLastAction; callers must pass false to
	/// turn that check off.
	/// </summary>
	public async Task ValidateAction(PaletteActionInfo action, PaletteInfo palette, bool checkLastAction = true)
	{
	    var v = new PaletteActionValidator(dal)
	    {
		Palette = palette,
		CheckLastAction = checkLastAction
	    };
	    var res = new Id.Common.Validation.ValidationResult();

	    await v.Validate(action, res);
	    if (!res.IsValid)
	    {
		throw new Id.Common.Validation.DataValidationException(res);
	    }
	}

	public async Task ValidateDeletion(PaletteInfo palette)
	{
	    // This validator receives dal.Dal, whereas PaletteValidator and PaletteActionValidator
	    // receive the whole dal.
	    var v = new PaletteDeletionValidator(dal.Dal);
	    var res = new Id.Common.Validation.ValidationResult();

	    await v.Validate(palette, res);
	    if (!res.IsValid)
	    {
		throw new Id.Common.Validation.DataValidationException(res);
	    }
	}

	public async Task ValidateCriteria(IList<PaletteCriterionInfo> criteria, IList<PaletteCriterionInfo> previousCriteria)
	{
	    // The previous criteria go to the constructor, so the new list is validated against them.
	    var v = new PaletteCriterionValidator(dal.Dal, previousCriteria);
	    var res = new Id.Common.Validation.ValidationResult();

	    await v.Validate(criteria, res);
	    if (!res.IsValid)
	    {
		throw new Id.Common.Validation.DataValidationException(res);
	    }
	}

	public async Task ValidateTransfer(PalettesTransfer transfer)
	{
	    // This validator is built without any data access and works only from the transfer it is
	    // given.
	    var v = new PalettesTransferValidator();
	    var res = new Id.Common.Validation.ValidationResult();

	    await v.Validate(transfer, res);
	    if (!res.IsValid)
	    {
		throw new Id.Common.Validation.DataValidationException(res);
	    }
	}
    }
}
