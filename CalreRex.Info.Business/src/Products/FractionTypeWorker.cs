/*
 * Handles fraction type records, with FractionTypeInfo as the model and pfratyp as the table. Base
 * data handling comes from BasicApportsDataWorker. The constructor sets the application and option
 * names, and this class supplies two validators. The save validator checks the required fields,
 * the code format and gender, and checks code uniqueness only on creation. The deletion validator
 * refuses removal while pfraval or pexplig rows still reference the type's code.
 */
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Mapping;
using CalreRex.Info.Model.Products;
using Id.Common.Condition;
using Id.Common.Info.Business;
using Id.Common.Info.Business.Conditions;
using Id.Common.Info.Business.Worker;
using Id.Common.IoC;
using Id.Common.Mapping;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Service.Base;
using System;
using CalreRex.Data.Entities.Manager.Entities;
using Id.Common.Query;
using Id.Common.Query.Bulk.Translator;
using CalreRex.Info.Business.Security;
using Id.Common.Query.Criteria;
using Id.Common.Business;
using Id.Common.Parameter.Criteria;
using Id.Common.Log;

namespace CalreRex.Info.Business.Products
{
    /// <summary>
    /// C#<remarks>
    /// <para>Classe générée. Ne pas modifier.</para>
    /// </remarks>VB.NET<remarks>
    /// <para>Classe générée. Ne pas modifier.</para>
    /// </remarks>
    /// </summary>
    public class FractionTypeWorker : BasicApportsDataWorker<FractionTypeInfo, pfratyp>
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public FractionTypeWorker(IDalWrapper dal, IDalBase dalBase)
            : base(dal, dalBase)
        {
            // These two names are stored on the base worker for this entity.
            this.ApplicationName = "VITPRE";
            this.OptionName = "PS_FRATYP";
        }

        /// <summary>
        /// Obtient un validateur.
        /// </summary>
        /// <param name="updateContext">Contexte.</param>
        protected override IAsyncValidator<FractionTypeInfo> GetValidator(UpdateContext updateContext)
        {
            return new
                FuncAsyncValidator<FractionTypeInfo>(
                async (obj, result) =>
                {
                    result.Check(Conditions.IsRequired<string>(), () => obj.Code, "Le code est obligatoire");
                    // A null update context stands for a creation. The existing-code check runs
                    // only then, because on an update the record's own row would be found and
                    // reported as a duplicate.
                    if (updateContext == null)
                    {
                        // CheckNotAsync fails when a pfratyp row with this primary key already
                        // exists. The failure is reported on the "Code" field.
                        await result.CheckNotAsync(new DataExistsCondition<pfratyp>(dal.Dal), new FractionTypePk { Code = obj.Code }, "Code", "Le fractionnement existe déjà avec ce code");
                    }
                    result.Check(DataConditions.CheckCode(), () => obj.Code, "Le code est invalide");
                    result.Check(Conditions.IsRequired<string>(), () => obj.Label, "Le libellé est obligatoire");
                    result.Check(Conditions.IsRequired<string>(), () => obj.ShortLabel, "Le libellé réduit est obligatoire");
                    // Gender must be a defined FractionTypeGender value.
                    result.Check(Conditions.IsInEnum<FractionTypeGender>(), () => obj.Gender, "Le genre est obligatoire");
                }
                );
        }

        /// <summary>
        /// Obtient un validateur de suppression.
        /// </summary>
        protected override IAsyncValidator<FractionTypeInfo> GetDeletionValidator()
        {
            return new
                FuncAsyncValidator<FractionTypeInfo>(
                async (obj, result) =>
                {
                    // One context is shared by both constraint checks below, so every failure goes
                    // to the same result. The {0} in BaseMessage receives the usage description
                    // passed in each call.
                    ConstraintConditionContext<FractionTypeInfo> context = new ConstraintConditionContext<FractionTypeInfo>() 
                    {
                        Result = result,
                        TestedObject = obj,
                        BaseMessage = "Le type de fractionnement est utilisé dans {0}",
                        ColumnName = "Code"
                    };
                    // Each tuple pairs the referencing column in the other table with the value
                    // read from the tested object, here its Code. Both checks are awaited in turn,
                    // so a type used in both places reports two failures.
                    await this.ConstraintConditionAsync<pfraval>(context, "les fractionnements", (PfravalFields.CODTFR_TF, x => x.Code));
                    await this.ConstraintConditionAsync<pexplig>(context, "les lignes expéditions", (PexpligFields.CODTFR_TF, x => x.Code));
                }
                );
        }



    }

}
