/*
 * Handles great product family data under option name S_GP0000. A delete is checked by looking for
 * the great family's code in the CODGFP_GP column of product family rows. Saving uses
 * ProductGreatFamilyInfoValidator, given the previous object from the update context.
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
    public class ProductGreatFamilyWorker : BasicCuverieDataWorker<ProductGreatFamilyInfo, gfampro>
    {
        public ProductGreatFamilyWorker(IDalCuverie dal) : base(dal)
        {
            OptionName = "S_GP0000";
        }

        protected override IAsyncValidator<ProductGreatFamilyInfo> GetDeletionValidator() => new FuncAsyncValidator<ProductGreatFamilyInfo>(async (obj, result) =>
        {
            var context = new ConstraintConditionContext<ProductGreatFamilyInfo>
            {
                Result = result,
                TestedObject = obj,
                BaseMessage = "La grande famille de produits est utilisée dans {0}",
                ColumnName = nameof(FamproFields.CODGFP_GP)
            };
#pragma warning disable CS0618
            await ConstraintConditionAsync<fampro>(context, "les familles de produits", (FamproFields.CODGFP_GP, x => x.Code));
#pragma warning restore CS0618
        });
        /// <summary>
        /// A null updateContext gives a null previous object, so the duplicate-code check runs as
        /// for a new record.
        /// </summary>
        protected override IAsyncValidator<ProductGreatFamilyInfo> GetValidator(UpdateContext updateContext) => new ProductGreatFamilyInfoValidator(dal.Dal, updateContext?.PreviousObject);
    }
}
