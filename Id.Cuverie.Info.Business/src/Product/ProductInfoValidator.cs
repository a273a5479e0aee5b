/*
 * Validates a ProductInfo before it is created or updated, collecting every failure in a
 * ValidationResult instead of stopping at the first one. The constructor receives the data
 * accessor and the previous version of the product, and a null previous version means a creation.
 * DoValidation checks the fields in a fixed order and looks up each referenced code through the
 * accessor. The loaded family's flags decide whether colour, claim and year are required, while
 * the product type and the tenant's stock module decide the oenological-data rules.
 * CheckProductModification runs last and compares against the previous version, querying movement
 * lines and batches to block certain changes once the product is in use.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Id.Common.Condition;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Product.Ingredients;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Product;
using BriroDor.Base;
using BriroDor.Validation;

namespace Id.Cuverie.Info.Business.Product
{
    /// <summary>
    /// Validation d'une <see cref="ProductInfo"/>
    /// </summary>
    public class ProductInfoValidator : AbstractAsyncValidator<ProductInfo>
    {
        /// <summary>
        /// Classe accesseur de données
        /// </summary>
        private IDalCuverie dal;
        /// <summary>
        /// Ancien objet pour la modification
        /// </summary>
        private ProductInfo? previousObject;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="dal">classe accesseur de données</param>
        /// <param name="previousObject">ancien objet pour la modification</param>
        public ProductInfoValidator(IDalCuverie dal, ProductInfo? previousObject)
        {
            // The accessor serves two purposes: dal.Dal is the handle passed to every lookup
            // below, and dal.Tenant selects the module settings.
            this.dal = dal;
            // A null previousObject marks a creation: only then is code uniqueness checked, and
            // CheckProductModification returns at once.
            this.previousObject = previousObject;
        }

        /// <summary>
        /// Validation
        /// </summary>
        /// <param name="obj">l'objet à valider</param>
        /// <param name="result">le résultat de la validation</param>
        /// <param name="cancellationToken">Le jeton d'annulation</param>
        protected override async Task DoValidation(ProductInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            // code
            Validation.Check(result, Conditions.IsRequired<string?>(), () => obj.Code, "Le code est obligatoire");
            // The duplicate-code lookup runs only for a new product with a non-empty code, since
            // an empty code has already been reported by the required check above.
            if (!string.IsNullOrEmpty(obj.Code) && this.previousObject == null)
            {
                // CheckNot adds the failure, under the field name "Code", when the condition
                // holds, that is, when a produit row with this primary key is found.
                Validation.CheckNot(result, new DataExistsCondition<produit>(this.dal.Dal), new ProductPk() { Code = obj.Code }, "Code", "Le produit existe déjà avec ce code");
            }
            // label
            Validation.Check(result, Conditions.IsRequired<string?>(), () => obj.Label, "Le libellé est obligatoire");
            // famille et couleur
            Validation.Check(result, Conditions.IsRequired<string?>(), () => obj.Family, "La famille est obligatoire");
            // An empty family has already been reported by the required check, so no lookup or
            // second failure follows.
            if (!string.IsNullOrEmpty(obj.Family))
            {
                // The three flags on the loaded family, ColourManaging, ClaimingManaging and
                // YearManaging, decide which of colour, claim and year are mandatory; an unknown
                // family skips all three checks.
                ProductFamilyInfo? family = await new ProductFamilyWorker(this.dal).GetByCode(new ProductFamilyKey() { Code = obj.Family }, cancellationToken);
                if (family == null)
                {
                    result.AddFailure(new ValidationFailure("Famille", obj.Family, "Le code famille n'existe pas"));
                }
                else
                {
                    // couleur
                    if (family.ColourManaging)
                    {
                        // A missing colour adds one failure and skips the existence lookup; a
                        // present one is looked up in the tabled table through
                        // IColorProductManager.
                        if (string.IsNullOrEmpty(obj.Color))
                        {
                            result.AddFailure(new ValidationFailure("Couleur", obj.Color, "La couleur du produit est obligatoire"));
                        }
                        else
                        {
                            await Validation.CheckAsync(result, new DataExistsCondition<tabled>(dal.Dal, () => ManagerFactory.GetManager<IColorProductManager>()), new ColorProductPk() { Code = obj.Color }, "Couleur", "La couleur du produit n'existe pas");
                        }
                    }
                    // revendication
                    if (family.ClaimingManaging)
                    {
                        // Same pattern as colour: a missing claim is reported directly, and a
                        // present one must exist in the revend table.
                        if (string.IsNullOrEmpty(obj.Claim))
                        {
                            result.AddFailure(new ValidationFailure("Revendication", obj.Claim, "La revendication du produit est obligatoire"));
                        }
                        else
                        {
                            await Validation.CheckAsync(result, new DataExistsCondition<revend>(dal.Dal), new ProductClaimPk() { Code = obj.Claim }, "Claim", "La revendication du produit n'existe pas");
                        }
                    }
                    // millésime
                    if (family.YearManaging)
                    {
                        // A missing year adds one failure, and a present year goes through two
                        // independent checks.
                        if (string.IsNullOrEmpty(obj.Year))
                        {
                            result.AddFailure(new ValidationFailure("Annee", obj.Year, "L'année du produit est obligatoire"));
                        }
                        else
                        {
                            // The two checks can each add a failure: "2023" passes both, "23"
                            // fails only the length check, and "20a3" fails only the number check.
                            Validation.Check(result, Conditions.LengthIs(4), () => obj.Year, "L'année du produit est obligatoirement sur 4 caractères");
                            Validation.Check(result, Conditions.IsNumber<int>(), () => obj.Year, "L'année du produit est obligatoirement un nombre");
                        }
                    }
                }
            }

            // Independent of the family, a non-empty GrapeProductType makes FractionType
            // mandatory.
            if (!string.IsNullOrEmpty(obj.GrapeProductType) && string.IsNullOrEmpty(obj.FractionType))
            {
                result.AddFailure(new ValidationFailure("TypeFraction", obj.FractionType, "Le type de fractionnement est obligatoire pour une vinification des rouges"));
            }

            // type
            Validation.Check(result, Conditions.IsRequired<string?>(), () => obj.Type, "Le type est obligatoire");
            // The type is looked up in the same tabled entity as colours, but through
            // IProductTypeManager.
            await Validation.CheckAsync(result, new DataExistsCondition<tabled>(dal.Dal, () => ManagerFactory.GetManager<IProductTypeManager>()), new ProductTypePk() { Code = obj.Type }, "Type", "Le type de produit n'existe pas");
            // données oenologiques
            List<string> liquidSolid = new List<string>() { "PS", "PL" };
            // Only the two type codes in liquidSolid carry oenological data, and for them the data
            // object is mandatory (see the else branch below); for other types it is not
            // inspected.
            if (liquidSolid.Contains(obj.Type) && obj.OenoProductData != null)
            {
                var unitManager = ManagerFactory.GetManager<IUnitManager>();

                // The usage unit is optional here, but when given it must exist and its SELEC1_TA
                // must be 1 for "PS" (solid) or 2 for "PL" (liquid), as the failure messages
                // state.
                if (!string.IsNullOrEmpty(obj.OenoProductData?.Unit))
                {
                    // check Unit type
                    tabled? unit = await unitManager.GetByCode(dal.Dal, new UnitPk() { Code = obj.OenoProductData.Unit }).GetObjectAsync();
                    if (unit == null)
                    {
                        result.AddFailure(new ValidationFailure("Unite", obj.OenoProductData.Unit, "L'unité d'utilisation n'existe pas"));
                    }
                    else
                    {
                        // Only "PS" and "PL" reach this switch because of the liquidSolid test
                        // above, so no default case is needed.
                        switch (obj.Type)
                        {
                            case "PS":
                                if (unit.SELEC1_TA != 1)
                                {
                                    result.AddFailure(new ValidationFailure("Unite", obj.OenoProductData.Unit, "L'unité d'utilisation choisie n'est pas de type 'solide'"));
                                }
                                break;
                            case "PL":
                                if (unit.SELEC1_TA != 2)
                                {
                                    result.AddFailure(new ValidationFailure("Unite", obj.OenoProductData.Unit, "L'unité d'utilisation choisie n'est pas de type 'liquide'"));
                                }
                                break;
                        }
                    }
                }

                // Validation des champs de stockage si le module est activé
                var modules = await ModulesManager.GetInstance(dal.Tenant);
                // The module settings are fetched per tenant; when the oenological products stock
                // module is on, usage unit, storage unit and a positive coefficient all become
                // mandatory.
                if (modules.Modules.OenologicalProductsStock)
                {
                    // L'unité d'utilisation est obligatoire si le stockage est activé
                    Validation.Check(result, Conditions.IsRequired<string?>(), () => obj.OenoProductData.Unit, "L'unité d'utilisation est obligatoire");
                    
                    // L'unité de stockage est obligatoire si le stockage est activé
                    Validation.Check(result, Conditions.IsRequired<string?>(), () => obj.OenoProductData.StorageUnit, "L'unité de stockage est obligatoire");
                    
                    // Le coefficient de conversion est obligatoire si le stockage est activé
                    Validation.Check(result, Conditions.IsRequired<decimal>(), () => obj.OenoProductData.Coefficient, "Le coefficient de conversion est obligatoire");
                    // A coefficient of 0 or -2.5 adds this failure; both coefficient checks run,
                    // so one bad value can produce more than one failure.
                    Validation.Check(result, Conditions.IsGreaterThan<decimal>(0), () => obj.OenoProductData.Coefficient, "Le coefficient de conversion entre Unité d'utilisation et Unité de stockage est obligatoire");
                    
                    // check StorageUnit type si fourni
                    if (!string.IsNullOrEmpty(obj.OenoProductData.StorageUnit))
                    {
                        // The storage unit is checked only when the stock module is on and follows
                        // the same SELEC1_TA rule as the usage unit, with failures reported under
                        // "UniteStockage"; both units can fail on the same product.
                        tabled? storageUnit = await unitManager.GetByCode(dal.Dal, new UnitPk() { Code = obj.OenoProductData.StorageUnit }).GetObjectAsync();
                        if (storageUnit == null)
                        {
                            result.AddFailure(new ValidationFailure("UniteStockage", obj.OenoProductData.StorageUnit, "L'unité de stockage n'existe pas"));
                        }
                        else
                        {
                            switch (obj.Type)
                            {
                                case "PS":
                                    if (storageUnit.SELEC1_TA != 1)
                                    {
                                        result.AddFailure(new ValidationFailure("UniteStockage", obj.OenoProductData.StorageUnit, "L'unité de stockage choisie n'est pas de type 'solide'"));
                                    }
                                    break;
                                case "PL":
                                    if (storageUnit.SELEC1_TA != 2)
                                    {
                                        result.AddFailure(new ValidationFailure("UniteStockage", obj.OenoProductData.StorageUnit, "L'unité de stockage choisie n'est pas de type 'liquide'"));
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            else if (liquidSolid.Contains(obj.Type) && obj.OenoProductData == null)
            {
                // A "PS" or "PL" product with no oenological data object gets this single failure,
                // and no unit or stock checks run for it.
                result.AddFailure(new ValidationFailure("DonneesProduitOeno", obj.OenoProductData, "L'objet données de produit oenologique est obligatoire pour ce type de produit"));
            }

            // Cleaning and made are mutually exclusive; this check and the next can both fire for
            // the same product.
            if (obj.CleaningProduct && obj.Made)
            {
                result.AddFailure(new ValidationFailure("CleaningProduct", obj.CleaningProduct, "Le produit ne peut pas être un produit de nettoyage et un produit fabriqué en même temps"));
            }
            // A cleaning product must have one of the two liquidSolid type codes, so, for example,
            // a cleaning product of any other type is rejected here.
            if (obj.CleaningProduct && !liquidSolid.Contains(obj.Type))
            {
                result.AddFailure(new ValidationFailure("CleaningProduct", obj.CleaningProduct, "Les produits de nettoyage doivent être de type 'Produit liquide : oenologique ou nettoyage' ou 'Produit sec : oenologique ou nettoyage'"));
            }

            // code cépage
            if (!string.IsNullOrEmpty(obj.GrapeVariety))
            {
                // Grape variety, vineyard, company and ingredient are optional; each is looked up
                // in its own table only when a code is given.
                await Validation.CheckAsync(result, new DataExistsCondition<cepage>(dal.Dal), new GrapePk() { Code = obj.GrapeVariety }, "GrapeVariety", "Le cépage n'existe pas");
            }

            // code cru parcellaire
            if (!string.IsNullOrEmpty(obj.Vineyard))
            {
                await Validation.CheckAsync(result, new DataExistsCondition<cru>(dal.Dal), new VineyardPk() { Code = obj.Vineyard }, "Vineyard", "Le cru n'existe pas");
            }
            // code société
            if (!string.IsNullOrEmpty(obj.Company))
            {
                await Validation.CheckAsync(result, new DataExistsCondition<societe>(dal.Dal), new CompanyPk() { Code = obj.Company }, "Company", "La société n'existe pas");
            }
            // code ingrédient
            if (!string.IsNullOrEmpty(obj.Ingredient))
            {
                await Validation.CheckAsync(result, new DataExistsCondition<ingred>(dal.Dal), new IngredientPk() { Code = obj.Ingredient }, "Ingredient", "L'ingrédient n'existe pas");
            }

            // Runs after all field checks, whether or not they already produced failures.
            await this.CheckProductModification(obj, result);
        }

        /// <summary>
        /// Vérifie que les données peuvent encore être changées
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private async Task CheckProductModification(ProductInfo obj, ValidationResult result)
        {
            // A creation has no earlier state to compare against.
            if (this.previousObject == null) // vérification de modification d'un produit
            {
                return;
            }

            // PRODUIT DE NETTOYAGE
            if (this.previousObject.CleaningProduct && !obj.CleaningProduct)
            {
                // Only the change from cleaning product to non-cleaning product is guarded, and
                // the movement query runs only in that case.
                bool isUsed = await IsProductUsedInMovements(obj);

                if (isUsed)
                {
                    result.AddFailure(new ValidationFailure("CleaningProduct", obj.CleaningProduct, "Le produit est déjà utilisé dans les mouvements, la donnée 'produit de nettoyage' ne peut pas être modifiée"));
                }
            }

            // COEFFICIENT & UNITE
            if (
                (previousObject.OenoProductData?.Coefficient != obj.OenoProductData?.Coefficient ||
                previousObject.OenoProductData?.Unit != obj.OenoProductData?.Unit) &&
                    await IsProductUsedInOeno(obj))
            {
                // The ?. comparisons treat a missing data object as null values: for example, a
                // previous coefficient of 1.5 and a new one of 2 is a change, and because of &&
                // short-circuiting the batch query runs only when such a difference exists.
                result.AddFailure(new ValidationFailure("OenoProductData", obj.OenoProductData, "Le produit est déjà utilisé, les données 'coefficient' et 'unité' ne peuvent pas être changées"));
            }
        }

        /// <summary>
        /// Returns true when any movement line has the product code in either PROORI_ML or
        /// PRODES_ML, which the Or criterion combines into one query.
        /// </summary>
        private async Task<bool> IsProductUsedInMovements(ProductInfo obj)
        {
            FindOptions options = new FindOptions();
            options.AddCriterion(
                Criteria.Or(
                    Criteria.Equals(MvtligFields.PROORI_ML, obj.Code),
                    Criteria.Equals(MvtligFields.PRODES_ML, obj.Code)
                ));

            // CheckIfExistsAsync answers only whether a matching row exists, so no movement lines
            // are loaded.
            return await ManagerFactory.GetManager<IMovementLineManager>()
                .CheckIfExistsAsync(dal.Dal, options);
        }

        /// <summary>
        /// Returns true when any oenological product batch row has CODPRO_PR equal to the product
        /// code.
        /// </summary>
        private async Task<bool> IsProductUsedInOeno(ProductInfo obj)
        {
            FindOptions options = new FindOptions();
            options.AddCriterion(
                Criteria.Equals(MvtlotFields.CODPRO_PR, obj.Code)
            );
            
            // Like the movement check, this is an existence query against dal.Dal.
            return await ManagerFactory.GetManager<IMovementOenologicalProductBatchManager>()
                .CheckIfExistsAsync(dal.Dal, options);
        }
    }
}
