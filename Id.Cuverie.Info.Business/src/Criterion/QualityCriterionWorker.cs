/*
 * Manages quality criteria together with their allowed values, on top of the permission-checked
 * worker under option S_QC0000. After each creation or update, CreateValues replaces the stored
 * values for the criterion's code with the supplied ones, and deletion removes them. Reads attach
 * the values only when WithDetails is set. The deletion validator reports an error while a critrm
 * row still refers to the criterion code.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Model.Criterion;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Service.Base;
using Id.Common.Validation;

namespace Id.Cuverie.Info.Business.Criterion;

public class QualityCriterionWorker : BasicCuverieDataWorker<QualityCriterionInfo, pcritqu>
{
    /// <summary>
    /// A public switch read by CompleteObjects; set it before a read to have each criterion's
    /// Values filled.
    /// </summary>
    public bool WithDetails;

    public QualityCriterionWorker(IDalCuverie dal) : base(dal)
    {
        OptionName = "S_QC0000";
    }

    protected override IAsyncValidator<QualityCriterionInfo> GetDeletionValidator()
    {
        // Runs on deletion and records a constraint error in result when a critrm row has
        // CCRITR_QC equal to the criterion's Code.
        return new FuncAsyncValidator<QualityCriterionInfo>(async (obj, result) =>
        {
            ConstraintConditionContext<QualityCriterionInfo> context = new ConstraintConditionContext<QualityCriterionInfo>()
            {
                Result = result,
                TestedObject = obj,
                BaseMessage = "Le critere qualitatif est utilisé dans {0}",
                ColumnName = "CODCRQ_CQ",
            };
            await ConstraintConditionAsync<critrm>(context, "les critères qualité des marcs",
                ((KeyCandidates)CritrmFields.CCRITR_QC, x => x.Code));

        });
    }

    protected override IAsyncValidator<QualityCriterionInfo> GetValidator(UpdateContext updateContext)
    {
        // Field validation is delegated to QualityCriterionInfoValidator on the underlying
        // connection.
        return new QualityCriterionInfoValidator(dal.Dal);
    }

    /// <summary>
    /// Creation and update both go through CreateValues, so values are written the same way in both
    /// cases.
    /// </summary>
    protected override async Task AfterCreation(QualityCriterionInfo newObject, pcritqu raw, QualityCriterionInfo providedObject, CancellationToken cancellationToken = default)
    {
        await CreateValues(newObject, providedObject);
    }

    protected override async Task AfterUpdate(QualityCriterionInfo newObject, pcritqu newData, UpdateContext updateContext, QualityCriterionInfo providedObject, CancellationToken cancellationToken = default)
    {
        await CreateValues(newObject, providedObject);
    }

    private async Task CreateValues(QualityCriterionInfo newObject, QualityCriterionInfo providedObject)
    {
        // A value-list criterion sent without Values keeps its stored values untouched. Every
        // other case goes through delete-then-recreate.
        if (providedObject.DataType == QualityCriterionDataType.ValueList && providedObject.Values == null)
        {
            return;
        }
        IQualityCriterionValueManager manager = ManagerFactory.GetManager<IQualityCriterionValueManager>();
        FindOptions findOptions = new FindOptions();
        findOptions.AddCriterion(
            Criteria.Equals(PcritvaFields.CODCRQ_CQ, newObject.Code)
        );
        // All existing values for the code are removed first. A criterion whose type is no longer
        // ValueList therefore ends with no values, and resending a list never duplicates rows.
        await manager.DeleteAllAsync(dal.Dal, findOptions);

        if (newObject.DataType == QualityCriterionDataType.ValueList && providedObject.Values != null)
        {
            // Stamps the saved code on each supplied value, changing the caller's objects, so the
            // created rows point to this criterion even when the values arrived without a code.
            foreach (QualityCriterionValueInfo value in providedObject.Values)
            {
                value.CriterionCode = newObject.Code;
            }
            IList<pcritva> data = MapperFacade.MapList<QualityCriterionValueInfo, pcritva>(providedObject.Values);
            await manager.CreateAllAsync(dal.Dal, data);
        }
    }

    protected override async Task AfterDeletion(QualityCriterionInfo previousObject, CancellationToken cancellationToken = default)
    {
        // Removes the child values so that none remain for the deleted code.
        IQualityCriterionValueManager manager = ManagerFactory.GetManager<IQualityCriterionValueManager>();
        FindOptions findOptions = new FindOptions();
        findOptions.AddCriterion(
            Criteria.Equals(PcritvaFields.CODCRQ_CQ, previousObject.Code)
        );
        await manager.DeleteAllAsync(dal.Dal, findOptions);
    }

    protected override async Task CompleteObjects(IList<QualityCriterionInfo> result, CancellationToken cancellationToken = default)
    {
        if (!WithDetails)
        {
            return;
        }
        IQualityCriterionValueManager manager = ManagerFactory.GetManager<IQualityCriterionValueManager>();
        FindOptions findOptions = new FindOptions();
        // One query fetches the values for all returned codes, which are then split in memory. A
        // criterion with no match gets an empty list, not null.
        findOptions.AddCriterion(
            Criteria.In(PcritvaFields.CODCRQ_CQ, result.Select(x => x.Code))
        );
        List<QualityCriterionValueInfo> values = MapperFacade.MapList<pcritva, QualityCriterionValueInfo>(await manager.GetAllAsync(dal.Dal, findOptions)).ToList();
        foreach (var qualityCriterion in result)
        {
            qualityCriterion.Values = values.Where(x => x.CriterionCode.Equals(qualityCriterion.Code)).ToList();
        }
    }
}
