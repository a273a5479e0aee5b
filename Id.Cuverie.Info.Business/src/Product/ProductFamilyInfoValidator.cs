/*
 * Checks a product family before it is saved and writes each failed rule into the ValidationResult
 * under a French message. Code, label, product type and great family code are required. Lookups
 * through the data layer then confirm that the product type and great family exist, and also the
 * colour and assembly grouping when they apply. The previous object given to the constructor
 * decides whether the duplicate-code lookup runs: it runs only when that object is null.
 */
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Product;
using BriroDor.Base;
using BriroDor.Validation;
using System.Threading;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Product
{
    public class ProductFamilyInfoValidator : AbstractAsyncValidator<ProductFamilyInfo>
    {
        ILanteNiaDal dal;
        ProductFamilyInfo previousObject;

        public ProductFamilyInfoValidator(ILanteNiaDal dal, ProductFamilyInfo previousObject)
        {
            this.dal = dal;
            this.previousObject = previousObject;
        }

        protected override async global::System.Threading.Tasks.Task DoValidation(ProductFamilyInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Code, "Le code est obligatoire");
            // The duplicate check runs only for a new record (previousObject null) with a
            // non-empty code. On an update, the record being edited already exists under its code,
            // so the lookup would find it.
            if (!string.IsNullOrEmpty(obj.Code) && previousObject == null)
                Validation.CheckNot(result, new DataExistsCondition<fampro>(dal), new ProductFamilyPk
                {
                    Code = obj.Code
                }, "Code", "La famille existe déjà avec ce code");
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Label, "Le libellé est obligatoire");
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.ProductType, "Le type de produit est obligatoire");
            // This lookup has no emptiness guard, so it runs whatever the required check above
            // found. The delegate supplies IProductTypeManager for the tabled entity, as the
            // colour and assembly checks below supply their own managers for the same entity.
            await Validation.CheckAsync(result, new DataExistsCondition<tabled>(dal, () => ManagerFactory.GetManager<IProductTypeManager>()), new ProductTypePk
            {
                Code = obj.ProductType
            }, "ProductType", "Le type de produit n'existe pas");
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.ProductGreatFamilyCode, "La grande famille de produits est obligatoire");
            await Validation.CheckAsync(result, new DataExistsCondition<gfampro>(dal), new ProductMasterFamilyPk
            {
                Code = obj.ProductGreatFamilyCode
            }, "ProductGreatFamilyCode", "Le code de grande famille de produits n'existe pas");
            // Colour is required and looked up only when ColourManaging is true; otherwise
            // ProductColour is not checked at all.
            if (obj.ColourManaging)
            {
                Validation.Check(result, Conditions.IsRequired<string>(), () => obj.ProductColour, "La couleur de produit est obligatoire");
                await Validation.CheckAsync(result, new DataExistsCondition<tabled>(dal, () => ManagerFactory.GetManager<IColorProductManager>()), new ColorProductPk
                {
                    Code = obj.ProductColour
                }, "ProductColour", "La couleur de produit n'existe pas");
            }
            // The assembly grouping code is optional: a null or empty value skips the lookup, and
            // any other value must exist.
            if (!string.IsNullOrEmpty(obj.AssemblyRegroupingCode))
                await Validation.CheckAsync(result, new DataExistsCondition<tabled>(dal, () => ManagerFactory.GetManager<IAssemblyProductFamilyManager>()), new AssemblyProductFamilyPk
                {
                    Code = obj.AssemblyRegroupingCode
                }, "AssemblyRegroupingCode", "Le code de regroupement d'assemblage n'existe pas");
        }
    }
}
