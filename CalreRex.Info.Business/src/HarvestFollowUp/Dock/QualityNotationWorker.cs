/*
 * Manages quality notations through a data-worker base class. New notations are marked active, the
 * code and labels are validated on save, and deletion is refused while the code is still
 * referenced elsewhere. The base class calls BeforeCreation, GetValidator and
 * GetDeletionValidator, and this class only supplies those hooks plus the application and option
 * identifiers set in the constructor. Every check reports into the result object handed to the
 * validator lambda.
 */
namespace CalreRex.Info.Business.HarvestFollowUp.Dock
{
    using CalreRex.Common.Tools;
    using CalreRex.Data.Entities.Manager.HarvestFollowUp;
    using CalreRex.Data.Entities.Model;
    using CalreRex.Data.Base;
    using CalreRex.Info.Model.HarvestFollowUp;
    using CalreRex.Info.Model.HarvestFollowUp.Dock;
    using Id.Common.Condition;
    using Id.Common.Exceptions;
    using Id.Common.Info.Business.Conditions;
    using Id.Common.Info.Business.Worker;
    using Id.Common.Validation;
    using BriroDor.Base;
    using BriroDor.Validation;
    using Id.Service.Base;
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using static Id.Service.Base.BasicDataWorker<CalreRex.Info.Model.HarvestFollowUp.QualityNotationInfo, CalreRex.Data.Entities.Model.pntqual, uint>;

    /// <summary>
    /// Activable (via critère actif) calculés, spécifique VITPRE
    /// </summary>
    public class QualityNotationWorker : BasicApportsDataWorker<QualityNotationInfo, pntqual>
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="dal">gestionnaire de connexion</param>
        /// <param name="dalBase">gestionnaire d'accès aux données</param>
        public QualityNotationWorker(IDalWrapper dal, IDalBase dalBase) : base(dal, dalBase)
        {
            // Both identifiers are assigned in the constructor, so they are in place before any
            // hook on this instance runs.
            ApplicationName = "VITPRE";
            OptionName = "PS_NTQUAL";
        }

        #region implementation of abstract methods 

        /// <summary>
        /// Pré-traitements de création
        /// </summary>
        /// <param name="newObject">nouvel objet</param>
        /// <param name="cancellationToken">cancellation</param>
        protected override async Task BeforeCreation(QualityNotationInfo newObject, CancellationToken cancellationToken = default)
        {
            // Every notation is created active, whatever value the caller supplied for ActiveData.
            newObject.ActiveData = true;
        }

        /// <summary>
        /// Les validation de suppression
        /// </summary>
        /// <returns></returns>
        protected override IAsyncValidator<QualityNotationInfo> GetDeletionValidator()
        {
            // Deletion is checked against five referencing tables. The five calls are awaited one
            // after another with no condition between them, so every table is examined even when
            // an earlier one already holds the code.
            return new FuncAsyncValidator<QualityNotationInfo>(async(obj, result) =>
            {
                // The same context is shared by all five checks. BaseMessage carries a {0} slot
                // that pairs with the French table description passed to each call, and ColumnName
                // ties the report to the Code property.
                var context = new ConstraintConditionContext<QualityNotationInfo>
                {
                    Result = result,
                    TestedObject = obj,
                    BaseMessage = "La note qualité est utilisée dans {0}",
                    ColumnName = "Code"
                };

                // Each tuple pairs that table's CODNOT_NQ column with the notation's Code, which
                // is the value looked for there.
                await ConstraintConditionAsync<pmcupal>(context, "les palettes de cueillette", (PmcupalFields.CODNOT_NQ, x => x.Code));
                await ConstraintConditionAsync<pmcuact>(context, "les actions des palettes de cueillette", (PmcuactFields.CODNOT_NQ, x => x.Code));
                await ConstraintConditionAsync<pgnqdet>(context, "les grilles de calcul des notes", (PgnqdetFields.CODNOT_NQ, x => x.Code));
                await ConstraintConditionAsync<pbplots>(context, "les lots", (PbplotsFields.CODNOT_NQ, x => x.Code));
                await ConstraintConditionAsync<ppmarcs>(context, "les marcs", (PpmarcsFields.CODNOT_NQ, x => x.Code));
            });
        }

        /// <summary>
        /// Les validations classiques
        /// </summary>
        /// <param name="updateContext">contexte de modification</param>
        /// <returns>validateur</returns>
        protected override IAsyncValidator<QualityNotationInfo> GetValidator(UpdateContext updateContext)
        {
            return new FuncAsyncValidator<QualityNotationInfo>(async(obj, result) =>
            {
                Validation.Check(result, Conditions.IsRequired<string>(), obj.Code, nameof(QualityNotationInfo.Code), "Le code est obligatoire");
                // The existence check against pntqual runs only when updateContext is null. When a
                // context is given, a row with this code is expected to exist already, so running
                // the check would reject the notation's own row.
                if (updateContext == null)
                {
                    await Validation.CheckNotAsync(result, new DataExistsCondition<pntqual>(dal.Dal), new QualityNotationPk { Code = obj.Code }, nameof(QualityNotationInfo.Code), "La note existe déjà avec ce code");
                }
                Validation.Check(result, DataConditions.CheckCode(), obj.Code, nameof(QualityNotationInfo.Code), "Le code est invalide");
                // Label and ShortLabel are reported under the literal names Libelle and
                // LibelleReduit, not under their property names.
                Validation.Check(result, Conditions.IsRequired<string>(), obj.Label, "Libelle", "Le libellé est obligatoire");
                Validation.Check(result, Conditions.IsRequired<string>(), obj.ShortLabel, "LibelleReduit", "Le libellé réduit est obligatoire");
            });
        }

        #endregion implementation of abstract methods 
    }
}
