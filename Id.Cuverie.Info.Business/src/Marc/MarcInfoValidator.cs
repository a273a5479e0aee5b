/*
 * Validates one MarcInfo by running every check and collecting failures in the ValidationResult
 * rather than stopping at the first. Each required field is checked, and coded fields are also
 * looked up in their reference tables; the vineyard/grape pair, each detail line, each quality
 * criterion and each analysis are then checked in turn. Quality criterion values are judged by
 * CriterionChecker against criteria loaded through QualityCriterionWorker.
 */
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using System.Threading.Tasks;
using Id.Cuverie.Model.Marc;
using Id.Common.Condition;
using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities.Manager.Third;
using BriroDor.Validation;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Marc;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Info.Business.Criterion;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Common.Exceptions.Data;
using Id.Cuverie.Data.Entities.Manager.Sample;

namespace Id.Cuverie.Info.Business.Marc;

public class MarcInfoValidator : AbstractAsyncValidator<MarcInfo>
{
    /// <summary>
    /// dal.Dal is handed to every existence condition, and dal itself to the criterion helpers.
    /// </summary>
    protected IDalCuverie dal;

    public MarcInfoValidator(IDalCuverie dal) { 
        this.dal = dal;
    }

    protected override async Task DoValidation(MarcInfo obj, ValidationResult result, CancellationToken cancellation = default)
    {
        // Required and existence checks are independent: a failed required check does not skip the
        // existence check that follows it.
        Check(result, Conditions.IsRequired<string?>(), obj.Identifier.Year, "Identifier", "L'année est obligatoire");
        Check(result, Conditions.IsRequired<string?>(), obj.Identifier.Press, "Identifier", "Le centre est obligatoire");
        await CheckAsync(result, new DataExistsCondition<tiers>(dal.Dal), new ThirdPk { Code = obj.Identifier.Press }, "Identifier", "Le centre n'existe pas");
        Check(result, Conditions.IsRequired<string?>(), obj.Identifier.MarcNumber, "Identifier", "Le numéro de marc est obligatoire");
        Check(result, Conditions.IsRequired<string?>(), obj.Press, "Pressoir", "Le pressoir est obligatoire");
        Check(result, Conditions.IsRequired<DateTime?>(), obj.WeighingInstant, "DateHeurePesees", "La date/heure est obligatoire");
        Check(result, Conditions.IsRequired<string?>(), obj.Vineyard, "Cru", "Le cru est obligatoire");
        await CheckAsync(result, new DataExistsCondition<cru>(dal.Dal), new VineyardPk { Code = obj.Vineyard }, "Cru", "Le cru n'existe pas");
        Check(result, Conditions.IsRequired<string?>(), obj.GrapeVariety, "Cepage", "Le cépage est obligatoire");
        await CheckAsync(result, new DataExistsCondition<cepage>(dal.Dal), new GrapePk { Code = obj.GrapeVariety }, "Cepage", "Le cépage n'existe pas");
        // The pair check runs on the whole object through CheckCruCepage, a synchronous lookup, in
        // addition to the two single-code checks.
        Check(result, new ExprCondition<MarcInfo>(x => CheckCruCepage(x)), obj, "Cru", "Le couple cru/cépage est invalide");
        Check(result, Conditions.IsRequired<string?>(), obj.Claim, "Revendication", "La revendication est obligatoire");
        await CheckAsync(result, new DataExistsCondition<revend>(dal.Dal), new ProductClaimPk { Code = obj.Claim }, "Revendication", "La revendication n'existe pas");
        Check(result, Conditions.IsRequired<string?>(), obj.Site, "Site", "Le site est obligatoire");
        await CheckAsync(result, new DataExistsCondition<site>(dal.Dal), new SitePk { Code = obj.Site }, "Site", "Le site n'existe pas");
        // A null Details list is reported here, and the loop below falls back to an empty list so
        // validation continues.
        Check(result, Conditions.IsRequired<IList<MarcDetailInfo>?>(), obj.Details, "Details", "Les détails de marc sont obligatoires");
        Check(result, Conditions.IsRequired<string?>(), obj.Fraction, "Fraction", "Le fractionnement est obligatoire");
        foreach(var det in obj.Details ?? new List<MarcDetailInfo>())
        {
            // The split type is optional per detail and is checked against fractyp only when
            // present.
            if (!string.IsNullOrEmpty(det.SplitType))
                await CheckAsync(result, new DataExistsCondition<fractyp>(dal.Dal), new SplittingTypePk { Code = det.SplitType }, "TypeFraction", "Le type de fractionnement n'existe pas");
            Check(result, Conditions.IsRequired<string?>(), det.Ranking, "Classement", "Le classement est obligatoire");
            await CheckAsync(result, new DataExistsCondition<appell>(dal.Dal), new AppellationPk { Code = det.Ranking }, "Classement", "L'appellation n'existe pas");
            Check(result, Conditions.IsRequired<string?>(), det.Origin, "Origine", "L'origine est obligatoire");
            await CheckAsync(result, new DataExistsCondition<origine>(dal.Dal), new OriginPk { Code = det.Origin }, "Origine", "L'origine n'existe pas");
            // Zero kilos is accepted; only negative weights fail.
            Check(result, Conditions.IsGreaterOrEqualTo(0), det.Kilos, "Kilos", "Le nombre de kilos ne doit pas être négatif");
        }
        if(obj.QualityCriteria != null)
        {
            // Both helpers are built once and reused for every criterion of this record.
            CriterionChecker checker = new CriterionChecker(dal);
            QualityCriterionWorker criterionWorker = new QualityCriterionWorker(dal) { WithDetails = true };
            foreach (var crit in obj.QualityCriteria)
            {
                try
                {
                    // An unknown criterion code surfaces as DataNotFoundException from GetByCode
                    // and becomes a failure, and the loop moves on to the next criterion.
                    var criterion = await criterionWorker.GetByCode(new QualityCriterionKey { Code = crit.Criterion });
                    var checkRes = await checker.Check(criterion, crit.Value);
                    // A known criterion whose value fails the checker adds a failure naming the
                    // criterion code and the checker's message.
                    if (!checkRes.Valid)
                        result.AddFailure(new ValidationFailure($"Critère {crit.Criterion} : {checkRes.Message}"));
                }
                catch (DataNotFoundException)
                {
                    result.AddFailure(new ValidationFailure($"Le critère {crit.Criterion} n'existe pas"));
                }
            }
        }
        if (obj.Analysis !=  null)
        {
            foreach(var anal in obj.Analysis)
            {
                // Each analysis code must exist as a sample type; a null Analysis list is skipped
                // entirely.
                await CheckAsync(result, new DataExistsCondition<anatyp>(dal.Dal), new SampleTypePk { Code = anal.Analysis }, "Analyse", "L'analyse n'existe pas");
            }
        }
    }

    /// <summary>
    /// Valid when the manager returns a record for the vineyard/grape key built from the record's
    /// two codes.
    /// </summary>
    private bool CheckCruCepage(MarcInfo x)
    {
        var localdal = ManagerFactory.GetManager<IVineyardGrapeManager>();
        crucep? cc = (crucep?)localdal.GetByCode(dal.Dal, new VineyardGrapePk { Vineyard = x.Vineyard, GrapeVariety = x.GrapeVariety });
        return cc != null;
    }

}
