/*
 * Checks product claim records of the revend entity before they are saved or deleted.
 * ProductClaimWorker builds a ProductClaimValidator for each save and passes it the previous
 * version of the record, if there is one, from the update context. The validator checks required
 * fields, the end year, the percentage bounds, and that any referenced fallback claim and cistern
 * grouping exist. For deletion, the worker runs a series of reference checks, one per table, and
 * reports each place where the claim code is still used.
 */
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Cuverie.Info.Mapping;
using Id.Cuverie.Info.Mapping.Product;
using Id.Cuverie.Model;
using Id.Cuverie.Model.Product;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Service.Base;
using System.Runtime.CompilerServices;

namespace Id.Cuverie.Info.Business
{
    namespace Product
    {
        public class ProductClaimValidator : AbstractAsyncValidator<ProductClaimInfo>
        {
            private readonly IDalCuverie dal;

            /// <summary>
            /// Null when a new claim is being created and set when an existing one is updated. Only
            /// the code uniqueness check depends on it.
            /// </summary>
            private readonly ProductClaimInfo previousObject;

            public ProductClaimValidator(IDalCuverie dal, ProductClaimInfo previousObject) : base()
            {
                this.dal = dal;
                this.previousObject = previousObject;
            }

            protected override async Task DoValidation(ProductClaimInfo obj, ValidationResult result, CancellationToken cancellationToken = default(CancellationToken))
            {
                Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Code, "Le code est obligatoire");

                // The duplicate-code lookup runs only on creation. On an update the stored record
                // already holds this key and would be reported as a duplicate of itself.
                if (!string.IsNullOrEmpty(obj.Code) && previousObject == null)
                {
                    Validation.CheckNot(result, new DataExistsCondition<revend>(dal.Dal), new ProductClaimPk { Code = obj.Code }, nameof(obj.Code), "Une revendication existe déjà avec ce code");
                }

                Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Label, "Le libellé est obligatoire");

                // An empty end year means the claim has no end year, so neither the format check
                // nor the minimum-year check runs.
                if (!string.IsNullOrEmpty(obj.EndYear))
                {
                    Validation.Check(result, Conditions.CheckRegex("[0-9]{4}"), () => obj.EndYear, "L'année de fin est invalide");
                    Validation.Check(result, Conditions.IsGreaterOrEqualTo("1900"), () => obj.EndYear, "L'année de fin doit être supérieure ou égale à 1900");
                }

                Validation.Check(result, Conditions.IsInRange(0, 100), () => obj.MinimumPercentage, "Le pourcentage minimum doit être compris entre 0 et 100");
                Validation.Check(result, Conditions.IsInRange(0, 100), () => obj.MaximumPercentage, "Le pourcentage maximum doit être compris entre 0 et 100");
                // The bound comes from the same object's minimum. For example, a minimum of 40 and
                // a maximum of 30 fails, while equal values of 40 and 40 pass.
                Validation.Check(result, Conditions.IsGreaterOrEqualTo(obj.MinimumPercentage), () => obj.MaximumPercentage, "Le pourcentage maximum doit être supérieur ou égal au minimum");

                // The fallback claim is optional. When it is given, it must differ from the
                // claim's own code and must match an existing revend key.
                if (!string.IsNullOrEmpty(obj.WithdrawalClaim))
                {
                    Validation.Check(result, Conditions.IsDifferent(obj.Code), () => obj.WithdrawalClaim, "La revendication de repli doit être différente");
                    Validation.Check(result, new DataExistsCondition<revend>(dal.Dal), new ProductClaimPk { Code = obj.WithdrawalClaim }, nameof(obj.Code), "La revendication de repli n'existe pas");
                }

                if (!string.IsNullOrEmpty(obj.CisternGrouping))
                {
                    // The cistern grouping is looked up as a tabled key. The lambda supplies the
                    // ICisternGroupingManager through ManagerFactory for this lookup.
                    Validation.Check(result, new DataExistsCondition<tabled>(
                        dal.Dal,
                        // CISTERN GROUPING
                        () => BriroDor.Base.ManagerFactory.GetManager<ICisternGroupingManager>()
                    ), new CisternGroupingPk { Code = obj.CisternGrouping }, nameof(obj.CisternGrouping), "Le regroupement citerne n'existe pas");
                }
            }
        }


        /// <summary>
        /// Connects product claims to the generic Cuverie data worker. This class supplies only the
        /// option name and the save and deletion validators.
        /// </summary>
        public class ProductClaimWorker : Common.BasicCuverieDataWorker<ProductClaimInfo, revend>
        {
            public ProductClaimWorker(IDalCuverie dal) : base(dal)
            {
                OptionName = "S_RV0000";
            }

            protected override IAsyncValidator<ProductClaimInfo> GetValidator(UpdateContext updateContext)
            {
                // A null update context yields a null previous object, so the validator treats the
                // save as a creation and runs the uniqueness check.
                return new ProductClaimValidator(dal as IDalCuverie, updateContext?.PreviousObject);
            }

            protected override IAsyncValidator<ProductClaimInfo> GetDeletionValidator()
            {
                return new FuncAsyncValidator<ProductClaimInfo>(async (ProductClaimInfo obj, ValidationResult result) =>
                {
                    // One context is shared by every reference check below. Each check fills the
                    // {0} placeholder in BaseMessage with its table description, for example "La
                    // revendication est utilisé dans les produits".
                    ConstraintConditionContext<ProductClaimInfo> context = new ConstraintConditionContext<ProductClaimInfo>
                    {
                        Result = result,
                        TestedObject = obj,
                        BaseMessage = "La revendication est utilisé dans {0}",
                        ColumnName = "CODREV_RV"
                    };

                    // Each call checks whether a row of the given entity has its named column
                    // equal to the claim's Code. The awaits run one after another, in this order.
                    await ConstraintConditionAsync<crucep>(context, "les crus", (CrucepFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<produit>(context, "les produits", (ProduitFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<compoc>(context, "la composition classique", (CompocFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<compcr>(context, "la composition classique de référence", (CompcrFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<compov>(context, "la composition vendange", (CompovFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<compon>(context, "la composition nomenclature", (ComponFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<compro>(context, "la composition d'entrée sans compo", (ComproFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<compvc>(context, "la composition vins clairs", (CompvcFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<assembe>(context, "les assemblages", (AssembeFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<engag>(context, "les engagements", (EngagFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<impmarc>(context, "les marcs importés", (ImpmarcFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<mixtiond>(context, "les projets de mixtion", (MixtiondFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<mvtope>(context, "les mouvements", (MvtopeFields.CODREV_RV, x => x.Code));
                    // Both this line and the next use the same description, so a blocking
                    // reference from either table produces an identical message.
                    await ConstraintConditionAsync<planap>(context, "les plans de chargement", (PlanapFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<plande>(context, "les plans de chargement", (PlandeFields.CODREV_RV, x => x.Code));
                    await ConstraintConditionAsync<plregul>(context, "les régularisations de situation", (PlregulFields.CODREV_RV, x => x.Code));
                    // The revend entity is checked against itself through the CODRVD_RV column
                    // instead of CODREV_RV. This blocks deleting a claim that another claim still
                    // refers to in that column.
                    await ConstraintConditionAsync<revend>(context, "les revendications", (RevendFields.CODRVD_RV, x => x.Code));
                    await ConstraintConditionAsync<vcenga>(context, "les estimations d'engagements de vins clairs", (VcengaFields.CODREV_RV, x => x.Code));
                });
            }
        }
    }
}
