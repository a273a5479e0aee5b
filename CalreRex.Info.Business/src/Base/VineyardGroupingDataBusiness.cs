/*
 * Defines the business key and the worker for vineyard groupings (pregcru). On save, the validator
 * requires a code, refuses an existing code on creation, checks the code's format, requires both
 * labels and rejects an inactive grouping. On delete, it refuses removal while the code is
 * referenced by the two tables labelled as towns (pcommun and pcompro) or by lots (pbplots),
 * adding one failure per referencing table.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using Id.Common.Info.Business.Conditions;
using CalreRex.Info.Model.Base;
using Id.Common.Condition;
using Id.Common.Info.Business.Worker;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Service.Base;
using System;
using System.Linq.Expressions;
using CalreRex.Data.Base;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Service.Base;
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Service.Base;
using System;
using Id.Service.Base;
using BriroDor.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Base;

namespace CalreRex.Info.Business.Base
{
    public class VineyardGroupingKey : AbstractCodeBusinessKey<pregcru>
    {
        public override IPrimaryKey<pregcru> ToPrimaryKey()
        {
            return new VineyardGroupingPk() { Code = Code };
        }
    }

    public class VineyardGroupingWorker : BasicApportsDataWorker<VineyardGroupingInfo, pregcru>
    {
        public VineyardGroupingWorker(IDalWrapper dal, IDalBase dalBase) : base(dal, dalBase)
        {
            OptionName = "PS_REGCRU";
            ApplicationName = "VITPRE";
        }

        protected override IAsyncValidator<VineyardGroupingInfo> GetValidator(UpdateContext updateContext)
        {
            return new FuncAsyncValidator<VineyardGroupingInfo>(
            async (obj, result) =>
            {


                result.Check(Conditions.IsRequired<string>(), () => obj.Code, "Le code est obligatoire");


                if (updateContext == null)
                {
                    // Runs only when there is no update context, that is, on creation.
                    // CheckNotAsync records the failure when the condition holds, so a grouping
                    // already stored under the same code is reported against Code.
                    await result.CheckNotAsync(new DataExistsCondition<pregcru>(dal.Dal),
                        new VineyardGroupingPk() { Code = obj.Code }, "Code",
                        "Le regroupement de cru existe déjà avec ce code");
                }
                    

                // Unlike the existence check, the format check runs on updates as well as
                // creations.
                result.Check(DataConditions.CheckCode(), () => obj.Code, "Le code est invalide");


                result.Check(Conditions.IsRequired<string>(), () => obj.Label, "Le libellé est obligatoire");
                result.Check(Conditions.IsRequired<string>(), () => obj.ShortLabel, "Le libellé réduit est obligatoire");


                // The check passes only when ActiveData differs from false. Saving a grouping with
                // ActiveData false therefore always fails, on creation as well as on update.
                result.Check(Conditions.IsDifferent(false), () => obj.ActiveData, "Le regroupement de cru ne peut pas être désactivé");

            });
        }

        protected override IAsyncValidator<VineyardGroupingInfo> GetDeletionValidator()
        {
            return new FuncAsyncValidator<VineyardGroupingInfo>(
                async (obj, result) =>
                {
                    var context = new ConstraintConditionContext<VineyardGroupingInfo>()
                    {
                        Result = result,
                        TestedObject = obj,
                        BaseMessage = "Le regroupement de cru est utilisé dans {0}",
                        ColumnName = "Code"
                    };

                    // Both pcommun and pcompro are reported with the label "les communes", so the
                    // message alone does not tell which table holds the reference.
                    await ConstraintConditionAsync<pcommun>(context, "les communes",
                        (PcommunFields.CODRGC_RC, x => x.Code));

                    await ConstraintConditionAsync<pcompro>(context, "les communes",
                        (PcomproFields.CODRGC_RC, x => x.Code));

                    await ConstraintConditionAsync<pbplots>(context, "les lots",
                        (PbplotsFields.CODRGC_RC, x => x.Code));
                });
        }
    }
}
