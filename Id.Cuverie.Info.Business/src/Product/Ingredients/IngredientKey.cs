/*
 * Business key for an ingredient, identified by its code alone and turned into the ingredient
 * primary key for lookups.
 */
using Id.Cuverie.Data.Entities.Manager.Product.Ingredients;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Product.Ingredients;

public class IngredientKey : AbstractCodeBusinessKey<ingred>
{
    public override IPrimaryKey<ingred> ToPrimaryKey()
    {
        return new IngredientPk {Code = Code};
    }
}
