/*
 * Configures the data worker for rankings with its option and application names and supplies two
 * validators. The save validator checks required fields, code format, allowed classifying values
 * and their cross rules, uniqueness of the code on creation, and existence of any grouping
 * ranking. The deletion validator checks the places that still refer to the ranking code: several
 * other tables, other rankings naming it as their grouping ranking, and three general parameters.
 */
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Products;
using Id.Common.Condition;
using Id.Common.Info.Business.Conditions;
using Id.Common.Info.Business.Worker;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Service.Base;

namespace CalreRex.Info.Business.Products;

public class RankingWorker : BasicApportsDataWorker<RankingInfo, pappell>
{
    #region Constructors

    public RankingWorker(Data.Entities.IDalApports dal, Data.Base.IDalBase dalBase) : base(dal, dalBase)
    {
        OptionName = "PS_APPELL";
        ApplicationName = "VITPRE";
    }

    #endregion

    #region DataWorker

    /// <summary>
    /// updateContext is null when a ranking is created, the only case where the code must not
    /// already exist; an update keeps the code of a record that already exists, so it skips the
    /// duplicate check.
    /// </summary>
    protected override IAsyncValidator<RankingInfo> GetValidator(
        UpdateContext? updateContext)
        => new FuncAsyncValidator<RankingInfo>(
            async (obj, result) =>
            {
                // No check returns early, so every rule runs and all failures are gathered into
                // result in one pass.
                Validation.Check(result, Conditions.IsRequired<string>(), obj.Code, nameof(RankingInfo.Code), "Le code est obligatoire");
                if (updateContext == null)
                {
                    await Validation.CheckNotAsync(result, new DataExistsCondition<pappell>(dal.Dal), new RankingPk { Code = obj.Code }, nameof(RankingInfo.Code), "Le classement existe déjà avec ce code");
                }
                Validation.Check(result, DataConditions.CheckCode(), obj.Code, nameof(RankingInfo.Code), "Le code est invalide");

                Validation.Check(result, Conditions.IsRequired<string>(), obj.Label, nameof(RankingInfo.Label), "Le libellé est obligatoire");
                Validation.Check(result, Conditions.IsRequired<string>(), obj.ShortLabel, nameof(RankingInfo.ShortLabel), "Le libellé réduit est obligatoire");

                Validation.Check(result, Conditions.IsIn(new[] { "P", "D", "X", "R", "B" }), obj.Classifying, nameof(obj.Classifying), "Le classement est invalide");
                Validation.Check(result, Conditions.IsIn(new[] { "RSQ", "" }), obj.ClassifyingType, nameof(RankingInfo.ClassifyingType), "Le type classement est invalide");
                // RSQ is tied to Classifying "P" and the Exceeding flag to "D"; any other
                // classifying value with either set adds a failure.
                if ("RSQ".Equals(obj.ClassifyingType) && !"P".Equals(obj.Classifying))
                {
                    result.AddFailure(new ValidationFailure(nameof(obj.ClassifyingType), obj.ClassifyingType, "Le type de classement RSQ n'est valide que pour un classement PLC"));
                }
                if (obj.Exceeding && !"D".Equals(obj.Classifying))
                {
                    result.AddFailure(new ValidationFailure(nameof(obj.Exceeding), obj.Exceeding, "Le dépassement non bloquant ne peut être spécifié que pour le classement DPLC"));
                }

                // Classement de regroupement
                if (!string.IsNullOrEmpty(obj.RankingGrouping))
                {
                    await Validation.CheckAsync(result, new DataExistsCondition<pappell>(dal.Dal), new RankingPk { Code = obj.RankingGrouping }, nameof(RankingInfo.RankingGrouping), "le classement de regroupement n'existe pas");
                    if (!"P".Equals(obj.Classifying) && !"D".Equals(obj.Classifying))
                    {
                        result.AddFailure(new ValidationFailure(nameof(RankingInfo.RankingGrouping), obj.RankingGrouping, "Le classement de regroupement ne peut être spécifié que pour le PLC ou DPLC"));
                    }
                }
            });

    protected override IAsyncValidator<RankingInfo> GetDeletionValidator()
        => new FuncAsyncValidator<RankingInfo>(
            async (obj, result) =>
            {
                // Shared by every reference check: the {0} in BaseMessage receives the description
                // of the referring data, and failures are reported against the Code column.
                var context = new ConstraintConditionContext<RankingInfo>
                {
                    Result = result,
                    TestedObject = obj,
                    BaseMessage = "Le classement est utilisé dans {0}",
                    ColumnName = nameof(RankingInfo.Code)
                };

                // Each check pairs a referring entity with the field that holds a ranking code and
                // the property of the tested ranking, Code, that it is matched against.
                await ConstraintConditionAsync<prendtd>(context, "les rendements annuels",
                    ((KeyCandidates)PrendtdFields.CODAPP_AP, x => x.Code));

                await ConstraintConditionAsync<pdrvdgs>(context, "les droits vendanges",
                    ((KeyCandidates)PdrvdgsFields.CODAPP_AP, x => x.Code));

                await ConstraintConditionAsync<pexplig>(context, "les lignes d'expédition",
                    ((KeyCandidates)PexpligFields.CODAPP_AP, x => x.Code));

                await ConstraintConditionAsync<papport>(context, "les apports",
                    ((KeyCandidates)PapportFields.PSAPPL_PP, x => x.Code));

                await ConstraintConditionAsync<papptre>(context, "les transferts d'apports",
                    ((KeyCandidates)PapptreFields.CODAPP_AP, x => x.Code));

                await ConstraintConditionAsync<pbpvent>(context, "les pesées",
                    ((KeyCandidates)PbpventFields.CODAPP_AP, x => x.Code));

                await ConstraintConditionAsync<prubriq>(context, "les rubriques",
                    ((KeyCandidates)PrubriqFields.FLCAPP_RU, x => x.Code));

                await ConstraintConditionAsync<pordfac>(context, "les ordres de facturation",
                    ((KeyCandidates)PordfacFields.CODAPP_AP, x => x.Code));

                await ConstraintConditionAsync<pcatapp>(context, "les catégories d'appellation",
                    ((KeyCandidates)PcatappFields.CODAPP_AP, x => x.Code));

                await ConstraintConditionAsync<particl>(context, "les articles",
                    ((KeyCandidates)ParticlFields.CODAPP_AP, x => x.Code));

                // Self-reference: another ranking that names this one in its grouping field also
                // counts as a use.
                await ConstraintConditionAsync<pappell>(context, "les classements",
                    ((KeyCandidates)PappellFields.REGAPP_AP, x => x.Code));

                // Check Paramétrage général
                if (await IsInGeneralParameters(obj))
                {
                    result.AddFailure(new(context.ColumnName, obj.Code, string.Format(context.BaseMessage, "le paramétrage des rebêches/bourbes")));
                }
            });

    /// <summary>
    /// Returns true as soon as one of the three parameter values equals the ranking code;
    /// string.Equals is case-sensitive, and a null parameter value never matches.
    /// </summary>
    private async Task<bool> IsInGeneralParameters(RankingInfo obj)
    {
        var parameterManager = ManagerFactory.GetManager<IParameterManager>();
        if (obj.Code.Equals(await parameterManager.ReadStringParameter(dal.Dal, "RBCH_APPEL_BLC")))
        {
            return true;
        }
        if (obj.Code.Equals(await parameterManager.ReadStringParameter(dal.Dal, "RBCH_APPEL_RGE")))
        {
            return true;
        }
        if (obj.Code.Equals(await parameterManager.ReadStringParameter(dal.Dal, "BRBE_APPEL_XXX")))
        {
            return true;
        }
        return false;
    }

    #endregion
}
