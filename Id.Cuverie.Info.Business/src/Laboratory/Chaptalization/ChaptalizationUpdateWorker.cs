/*
 * Applies a chaptalization patch to the stored chaptalization detail of a movement. Update first
 * checks that the movement number is given and matches the patch. It then runs the patch
 * validator, which throws on any failure. Finally it loads the detail by movement number and
 * overwrites its volume, movement date and time, liquor tank and observation before saving.
 */
using System.Threading.Tasks;
using Id.Common.Condition;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Laboratory;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Model.Laboratory.Chaptalization;
using Id.Cuverie.Model.Movement;
using BriroDor.Base;
using BriroDor.Validation;

namespace Id.Cuverie.Info.Business.Laboratory.Chaptalization;

public class ChaptalizationUpdateWorker
{
    private IDalCuverie dal;

    public ChaptalizationUpdateWorker(IDalCuverie dal)
    {
        this.dal = dal;
    }


    /// <summary>
    /// Throws InvalidDataException for a missing or mismatched movement number and
    /// DataValidationException when validation fails; nothing is written in either case.
    /// </summary>
    public async Task Update(string movementNumber, ChaptalizationPatchModel chaptalizationPatchModel)
    {
        if (string.IsNullOrEmpty(movementNumber))
        {
            throw new BriroDor.Base.InvalidDataException("Le numéro de mouvement est obligatoire");
        }

        if (movementNumber != chaptalizationPatchModel.MovementNumber)
        {
            throw new BriroDor.Base.InvalidDataException(
                "Incohérence entre le numéro de mouvement à mettre à jour et les informations de mise à jour");
        }

        await Validate(chaptalizationPatchModel);
        var chaptalizationDetailManager = ManagerFactory.GetManager<IChaptalizationDetailManager>();
        // The validator already adds a failure when no detail matches, so in that case Validate
        // throws before this lookup is reached.
        var chaptalizationDetail = (await chaptalizationDetailManager.GetQuery(dal.Dal,
            CreateFindOptions(movementNumber)).FirstOrDefaultAsync());


        //assert entity exists :0
        if (chaptalizationDetail != null)
        {
            chaptalizationDetail.VOLREE_CH = (double)chaptalizationPatchModel.Volume;
            // The validation instant is split into separate date and time strings on the movement
            // fields.
            chaptalizationDetail.DATMVT_MV = MappingTools.ToDateString(chaptalizationPatchModel.ValidationInstant);
            chaptalizationDetail.HEUMVT_MV = MappingTools.ToTimeString(chaptalizationPatchModel.ValidationInstant);
            chaptalizationDetail.CUVLIQ_01 = chaptalizationPatchModel.LiquorWineTank;
            chaptalizationDetail.OBSERV_CH = chaptalizationPatchModel.Observation;

            await chaptalizationDetailManager.UpdateAsync(dal.Dal, chaptalizationDetail);
        }
    }


    /// <summary>
    /// With a null or empty number no criterion is added, so the query is unfiltered and
    /// FirstOrDefaultAsync returns whichever row comes first.
    /// </summary>
    public FindOptions CreateFindOptions(string? movementNumber)
    {
        var findOption = new FindOptions();
        if (!string.IsNullOrEmpty(movementNumber))
        {
            findOption.AddCriterion(Criteria.Equals(ChaptadFields.NUMMVT_MV, movementNumber));
        }

        return findOption;
    }


    private async Task Validate(ChaptalizationPatchModel chaptalizationPatchModel)
    {
        var validator = new ChaptalizationPatchUpdateValidator(dal);
        var validationResult = new ValidationResult();
        await validator.Validate(chaptalizationPatchModel, validationResult);
        // All failures from the validator's checks are thrown together as one
        // DataValidationException that carries the full result.
        if (!validationResult.IsValid)
        {
            throw new DataValidationException(validationResult);
        }
    }
}
