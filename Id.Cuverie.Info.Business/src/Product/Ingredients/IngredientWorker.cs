/*
 * Data worker for ingredients that plugs two validators into the shared base worker: the field
 * validator used on saves and a deletion check. Deletion fails while any product row references
 * the ingredient code through its CODING_IG column.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Model.Product.Ingredients;
using Id.Common.Validation;
using Id.Service.Base;
using BriroDor.Validation;

namespace Id.Cuverie.Info.Business.Product.Ingredients;

public class IngredientWorker : BasicCuverieDataWorker<IngredientInfo, ingred>
{
    public IngredientWorker(IDalCuverie dal)
        : base(dal)
    {
    }

    protected override IAsyncValidator<IngredientInfo> GetDeletionValidator()
    {
        return new FuncAsyncValidator<IngredientInfo>(
            async (obj, result) =>
            {
                ConstraintConditionContext<IngredientInfo> context = new ConstraintConditionContext<IngredientInfo>
                    {
                        Result = result,
                        TestedObject = obj,
                        BaseMessage = "L'ingrédient est utilisé dans {0}",
                        ColumnName = "CODING_IG"
                    };

                // The product table is matched on CODING_IG against the ingredient's Code, with
                // les produits as the label for this check.
                await ConstraintConditionAsync<produit>(context,"les produits",
                    (ProduitFields.CODING_IG, x => x.Code));
            }
        );
    }


    protected override IAsyncValidator<IngredientInfo> GetValidator(UpdateContext updateContext)
    {
        // When no update context is given, the validator receives a null previous object.
        return new IngredientInfoValidator(dal as IDalCuverie, updateContext?.PreviousObject);
    }
}
