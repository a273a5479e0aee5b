/*
 * Reads and writes quality criteria together with their allowed values, which are kept as pcritva
 * rows keyed by criterion code. Reads can attach those values, querying at most 100 codes at a
 * time. On creation and update the stored value rows are deleted and rebuilt from the caller's
 * object, and on deletion they are removed. Before validation the caller's values are copied onto
 * the object being validated. Deletion is refused while the code is used in any of four other
 * tables.
 */
using System.Linq.Dynamic.Core.Tokenizer;
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Mapping;
using CalreRex.Info.Model.Base;
using Id.Common.Info.Business.Worker;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Service.Base;
using Criteria = Id.Common.Query.Criteria.Criteria;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Conditions = Id.Common.Condition.Conditions;

namespace CalreRex.Info.Business.Base;

public class QualityCriterionWorker : BasicApportsDataWorker<QualityCriterionInfo, pcritqu>
{
    public QualityCriterionWorker(IDalApports dal, IDalBase dalBase) : base(dal, dalBase)
    {
        ApplicationName = "VITPRE";
        OptionName= "PS_CRITQU";
    }

    /// <summary>
    /// Loads every criterion through the base class. With withDetails set, each criterion's Values
    /// list is then filled by FillWithValues; otherwise Values stays as mapped.
    /// </summary>
    public async Task<IList<QualityCriterionInfo>> GetAll(bool withDetails = false)
    {
        IList<QualityCriterionInfo> result = await base.GetAll(new FindOptions());
        if (withDetails)
        {
            await FillWithValues(result);
        }

        return result;
    }
    
    /// <summary>
    /// Looks up one criterion by its business key. The single hit is wrapped in a list so
    /// FillWithValues can be reused, and a missing code returns null without querying values.
    /// </summary>
    public async Task<QualityCriterionInfo?> GetByCode(string code, bool withDetails = false)
    {
        QualityCriterionInfo? result = await GetByCode(new QualityCriterionKey
        {
            Code = code
        });
        if (withDetails && result != null)
        {
            IList<QualityCriterionInfo> crits = new List<QualityCriterionInfo>();
            crits.Add(result);
            await FillWithValues(crits);
        }
        return result;
    }

    /// <summary>
    /// Fills Values in place on the given objects. A criterion with no pcritva rows keeps a null
    /// Values list rather than an empty one.
    /// </summary>
    private async Task FillWithValues(IList<QualityCriterionInfo>? crits)
    {
        if (crits == null)
        {
            return;
        }
        IQualityCriterionListManager manager = ManagerFactory.GetManager<IQualityCriterionListManager>();
        IGenericMapper<pcritva, QualityCriterionValueInfo> toInfo =
            new MapperFactory().GetMapper<pcritva, QualityCriterionValueInfo> (true);
        const int chunkSize = 100;
        int i = 0;
        while (i < crits.Count)
        {
            // Codes must be unique and non-null within a chunk, because ToDictionary throws on
            // duplicate or null keys. For example, 250 criteria give chunks 0–99, 100–199 and
            // 200–249, so three queries are made.
            IDictionary<string,QualityCriterionInfo> subCrits = crits.Skip(i).Take(chunkSize).ToDictionary(x => x.Code);
            FindOptions options = new FindOptions();
            options.AddCriterion(Criteria.In(PcritvaFields.CODCRQ_CQ,subCrits.Keys));

            IList<pcritva> l = await manager.GetAllAsync(dal.Dal, options);
            foreach (pcritva raw in l)
            {
                // The In criterion limits the rows to this chunk's codes, so each raw code is
                // expected to be a key of subCrits.
                QualityCriterionInfo info = subCrits[raw.CODCRQ_CQ];
                info.Values ??= new List<QualityCriterionValueInfo>();
                subCrits[raw.CODCRQ_CQ].Values!.Add(toInfo.Transform(raw));
            }

            i += chunkSize;
        }
    }

    protected override IAsyncValidator<QualityCriterionInfo>? GetValidator(UpdateContext? updateContext)
    {
        // On creation updateContext is null, so the validator gets no previous object.
        return new QualityCriterionValidator((dal as IDalApports)!, updateContext?.PreviousObject);
    }

    protected override IAsyncValidator<QualityCriterionInfo>? GetDeletionValidator()
    {
        // Each check looks for the criterion's Code in the CODCRQ_CQ column of the named table,
        // and the description fills the {0} in BaseMessage.
        return new FuncAsyncValidator<QualityCriterionInfo>(async (obj, result) =>
        {
            ConstraintConditionContext<QualityCriterionInfo> context = new()
            {
                Result = result,
                TestedObject = obj,
                BaseMessage = "Le critère est utilisé dans {0}",
                ColumnName = "Code"
            };
            await ConstraintConditionAsync<ptlicrq>(context, "les types de livreur",
                (PtlicrqFields.CODCRQ_CQ, x => x.Code));
            await ConstraintConditionAsync<pbpcrqu>(context, "les critères de pesée",
                (PbpcrquFields.CODCRQ_CQ, x => x.Code));
            await ConstraintConditionAsync<pmcucrq>(context, "les critères de palette cueillette",
                (PmcucrqFields.CODCRQ_CQ, x => x.Code));
            await ConstraintConditionAsync<pdosdet>(context, "les dossiers",
                (PdosdetFields.CODCRQ_CQ, x => x.Code));
        });
    }

    protected override async Task AfterCreation(QualityCriterionInfo newObject, pcritqu raw, QualityCriterionInfo providedObject,
        CancellationToken cancellationToken = default)
    {
        // Creation and update both go through CreateValues, so both replace the stored value rows.
        await CreateValues(newObject, providedObject);
    }

    protected override async Task AfterUpdate(QualityCriterionInfo newObject, pcritqu newData, UpdateContext updateContext, QualityCriterionInfo providedObject,
        CancellationToken cancellationToken = default)
    {
        await CreateValues(newObject, providedObject);
    }

    private async Task CreateValues(QualityCriterionInfo newObject, QualityCriterionInfo providedObject)
    {
        // A value-list criterion sent without Values leaves its stored rows untouched. This lets
        // other fields change without resending the list.
        if (providedObject.DataType == QualityCriterionDataType.ValueList && providedObject.Values == null)
        {
            return;
        }
        IQualityCriterionListManager manager = ManagerFactory.GetManager<IQualityCriterionListManager>();
        FindOptions options = new FindOptions();
        options.AddCriterion(Criteria.Equals(PcritvaFields.CODCRQ_CQ, newObject.Code));
        // In every other case all existing rows for the code are deleted first. A criterion whose
        // type is not ValueList therefore ends with no stored values, and an empty list clears
        // them.
        await manager.DeleteAllAsync(dal.Dal, options);

        // The type is read from newObject and the values from the caller's object. Each value's
        // Code and Label become one pcritva row under the criterion's code.
        if (newObject.DataType == QualityCriterionDataType.ValueList && providedObject.Values != null)
        {
            IList<pcritva> raw = new List<pcritva>();
            foreach (QualityCriterionValueInfo value in providedObject.Values)
            {
                raw.Add(new pcritva()
                {
                    CODCRQ_CQ = newObject.Code!,
                    CODVAL_CQ = value.Code!,
                    LIBVAL_CQ = value.Label
                });
            }
            
            await manager.CreateAllAsync(dal.Dal, raw);
        }
    }

    protected override async Task AfterDeletion(QualityCriterionInfo previousObject,
        CancellationToken cancellationToken = default)
    {
        // Removes every value row stored under the deleted criterion's code.
        IQualityCriterionListManager manager = ManagerFactory.GetManager<IQualityCriterionListManager>();
        FindOptions options = new FindOptions();
        options.AddCriterion(Criteria.Equals(PcritvaFields.CODCRQ_CQ, previousObject.Code));
        await manager.DeleteAllAsync(dal.Dal, options);
    }

    protected override async Task BeforeValidation(QualityCriterionInfo newObject, UpdateContext? updateContext, QualityCriterionInfo providedObject,
        CancellationToken cancellationToken = default)
    {
        // Puts the caller's values list on the object being validated, so the validator sees it on
        // newObject.
        newObject.Values = providedObject.Values;
    }
}
