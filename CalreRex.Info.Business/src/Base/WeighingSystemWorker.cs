/*
 * The worker supplies two validators to its BasicApportsDataWorker base. One is for saves and
 * checks the code and the labels. The other is for deletions and checks that no pbascul or pcentre
 * row refers to the weighing system. Failures are recorded in the result with a field name and a
 * French message.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Info.Business.Conditions;
using Id.Common.Info.Business.Worker;
using Id.Common.Validation;
using BriroDor.Validation;
using Id.Service.Base;
using Conditions = Id.Common.Condition.Conditions;

namespace CalreRex.Info.Business.Base;

public class WeighingSystemWorker : BasicApportsDataWorker<WeighingSystemInfo, pspoids>
{
    public WeighingSystemWorker(IDalApports dal, IDalBase dalBase) : base(dal, dalBase)
    {
        // Option and application names handed to the base worker through its properties.
        OptionName = "PS_SPOIDS";
        ApplicationName = "VITPRE";
    }

    protected override IAsyncValidator<WeighingSystemInfo>? GetValidator(UpdateContext? updateContext)
    {
        return new FuncAsyncValidator<WeighingSystemInfo>(async (obj, result) =>
        {
            result.Check(Conditions.IsRequired<string>(), obj.Code, "Code", "Le code est obligatoire");
            // A null update context is treated as a creation, so only then is the code checked
            // against existing pspoids rows; on an update, the row's own code would otherwise
            // match itself.
            if (updateContext == null)
            {
                await result.CheckNotAsync(new DataExistsCondition<pspoids>(dal.Dal), new WeighingSystemPk
                    {
                        Code = obj.Code
                    }, "Code",
                    "Le système de pesée existe déjà avec ce code");
            }

            // The format check runs after the existence check, for both creation and update.
            result.Check(DataConditions.CheckCode(), obj.Code, "Code", "Le code est invalide");
            result.Check(Conditions.IsRequired<string>(), obj.Label, "Libelle",
                "Le libellé est obligatoire");
            result.Check(Conditions.IsRequired<string>(), obj.ShortLabel, "LibelleReduit",
                "Le libellé réduit est obligatoire");
        });
    }

    /// <summary>
    /// Deletion is refused while the system is used by weighing machines or centers.
    /// </summary>
    protected override IAsyncValidator<WeighingSystemInfo>? GetDeletionValidator()
    {
        return new FuncAsyncValidator<WeighingSystemInfo>(async (obj, result) =>
        {
            // One context is shared by both checks below, and BaseMessage carries a {0}
            // placeholder for the place named in each call.
            ConstraintConditionContext<WeighingSystemInfo> context = new()
            {
                Result = result,
                TestedObject = obj,
                BaseMessage = "Le système de pesée est utilisé dans {0}",
                ColumnName = "Code"
            };
            // Checks pbascul rows through their CODSPD_SP column, paired with the selector that
            // reads Code from the tested system.
            await ConstraintConditionAsync<pbascul>(context, "les bascules",
                (PbasculFields.CODSPD_SP, x => x.Code));
            await ConstraintConditionAsync<pcentre>(context, "les centres",
                (PcentreFields.CODSPD_SP, x => x.Code));
        });
    }
}
