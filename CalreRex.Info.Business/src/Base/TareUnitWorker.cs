/*
 * Validates tare units stored in punites and blocks their deletion while they are in use. Reading
 * and saving come from the base worker. The save validator requires the code, labels and type and
 * checks the code's format and the type's value. When creating, it also rejects a code that
 * already exists. Deletion is refused while the code appears in weighing systems, weighing lines
 * or third parties.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Mapping;
using CalreRex.Info.Model.Base;
using Id.Common.Info.Business.Conditions;
using Id.Common.Info.Business.Worker;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Service.Base;
using Criteria = Id.Common.Query.Criteria.Criteria;
using System;
using Conditions = Id.Common.Condition.Conditions;

namespace CalreRex.Info.Business.Base;

public class TareUnitWorker : BasicApportsDataWorker<TareUnitInfo, punites>
{
    public TareUnitWorker(IDalApports dal, IDalBase dalBase) : base(dal, dalBase)
    {
        OptionName = "PS_UNITES";
        ApplicationName = "VITPRE";
    }
    
    protected override IAsyncValidator<TareUnitInfo>? GetValidator(UpdateContext? updateContext)
    {
        return new FuncAsyncValidator<TareUnitInfo>(async (obj, result) =>
        {
            result.Check(Conditions.IsRequired<string>(), obj.Code, "Code", "Le code est obligatoire");
            // A null updateContext is treated as a creation, and only then is the code looked up
            // to reject an existing unit.
            if (updateContext == null)
            {
                await result.CheckNotAsync(new DataExistsCondition<punites>(dal.Dal), new TareUnitPk
                    {
                        Code = obj.Code
                    }, "Code",
                    "L'unité existe déjà avec ce code");
            }


            // The format check runs even when the code is missing, so Code can collect more than
            // one message.
            result.Check(DataConditions.CheckCode(), obj.Code, "Code", "Le code est invalide");
            result.Check(Conditions.IsRequired<string>(), obj.Label, "Libelle",
                "Le libellé est obligatoire");
            result.Check(Conditions.IsRequired<string>(), obj.ShortLabel, "LibelleReduit",
                "Le libellé réduit est obligatoire");
            result.Check(Conditions.IsRequired<string>(), obj.Type, "Type", "Le type est obligatoire");
            // Type must be exactly one of the three listed codes. A missing Type is already
            // reported by the required check above.
            result.Check(Conditions.IsIn(new[] { "PA", "CA", "AU" }), obj.Type, "Type", "Le type est invalide");
        });
    }

    protected override IAsyncValidator<TareUnitInfo>? GetDeletionValidator()
    {
        return new FuncAsyncValidator<TareUnitInfo>(async (obj, result) =>
        {
            ConstraintConditionContext<TareUnitInfo> context = new()
            {
                Result = result,
                TestedObject = obj,
                BaseMessage = "L'unité est utilisée dans {0}",
                ColumnName = "Code"
            };
            // Each of these tables has two columns that can hold a unit code. KeyCandidates lists
            // both, so a match in either column counts as a use.
            await ConstraintConditionAsync<pspoids>(context, "les systèmes de pesée",
                (new KeyCandidates(PspoidsFields.PTYCAI_SP, PspoidsFields.PTYPAL_SP), x => x.Code));
            await ConstraintConditionAsync<pbprapp>(context, "les lignes de pesée",
                (new KeyCandidates(PbprappFields.TYPCAI_BP, PbprappFields.TYPPAL_BP), x => x.Code));
            await ConstraintConditionAsync<ptiersp>(context, "les tiers", 
                (new KeyCandidates(PtierspFields.PALDEF_TI, PtierspFields.CAIDEF_TI), x => x.Code));
        });
    }
}
