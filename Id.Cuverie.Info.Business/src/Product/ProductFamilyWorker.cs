/*
 * Handles product family data under option name S_FP0000. Before a delete, it looks for the
 * family's code in product rows and in cru/grape-variety/family rows. When saving, it uses
 * ProductFamilyInfoValidator, which receives the previous object from the update context so it can
 * tell creation from editing.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Model.Product;
using BriroDor.Validation;
using Id.Common.Validation;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Product
{
    public class ProductFamilyWorker : BasicCuverieDataWorker<ProductFamilyInfo, fampro>
    {
        public ProductFamilyWorker(IDalCuverie dal) : base(dal)
        {
            OptionName = "S_FP0000";
        }

        protected override IAsyncValidator<ProductFamilyInfo> GetDeletionValidator() => new FuncAsyncValidator<ProductFamilyInfo>(async (obj, result) =>
        {
            var context = new ConstraintConditionContext<ProductFamilyInfo>
            {
                Result = result,
                TestedObject = obj,
                BaseMessage = "La famille de produits est utilisée dans {0}",
                ColumnName = nameof(ProduitFields.CODFPR_FP)
            };
            // Both calls share one context, so their outcomes go into the same result; the label
            // fills the {0} in BaseMessage.
            await ConstraintConditionAsync<produit>(context, "les produits", (ProduitFields.CODFPR_FP, x => x.Code));
            await ConstraintConditionAsync<crucep>(context, "les crus / cépages / familles produits", (CrucepFields.CODFPR_FP, x => x.Code));
        });
        /// <summary>
        /// A null updateContext yields a null previous object, so the validator also runs the
        /// duplicate-code check, as it does for a new record.
        /// </summary>
        protected override IAsyncValidator<ProductFamilyInfo> GetValidator(UpdateContext updateContext) => new ProductFamilyInfoValidator(dal.Dal, updateContext?.PreviousObject);
    }
}
