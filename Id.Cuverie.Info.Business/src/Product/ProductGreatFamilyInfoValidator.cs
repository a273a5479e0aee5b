/*
 * Checks a great product family before saving: code, label and product type are required, and the
 * product type must exist in the data layer. When no previous object was given, the code must also
 * not already belong to a gfampro row. Each failure is recorded in the ValidationResult with a
 * French message and a property name.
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
    public class ProductGreatFamilyInfoValidator : AbstractAsyncValidator<ProductGreatFamilyInfo>
    {
        ILanteNiaDal dal;
        ProductGreatFamilyInfo previousObject;

        public ProductGreatFamilyInfoValidator(ILanteNiaDal dal, ProductGreatFamilyInfo previousObject)
        {
            this.dal = dal;
            this.previousObject = previousObject;
        }

        protected override async global::System.Threading.Tasks.Task DoValidation(ProductGreatFamilyInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Code, "Le code est obligatoire");
            // An empty code skips the lookup, since the required check above already reports it. A
            // non-null previousObject marks an edit, and no duplicate lookup runs then.
            if (!string.IsNullOrEmpty(obj.Code) && previousObject == null)
                Validation.CheckNot(result, new DataExistsCondition<gfampro>(dal), new ProductMasterFamilyPk
                {
                    Code = obj.Code
                }, "Code", "La famille existe déjà avec ce code");
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Label, "Le libellé est obligatoire");
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.ProductType, "Le type de produit est obligatoire");
            // This lookup has no emptiness guard on ProductType; the delegate supplies
            // IProductTypeManager for the tabled entity.
            await Validation.CheckAsync(result, new DataExistsCondition<tabled>(dal, () => ManagerFactory.GetManager<IProductTypeManager>()), new ProductTypePk
            {
                Code = obj.ProductType
            }, "ProductType", "Le type de produit n'existe pas");
        }
    }
}
