/*
 * Turns an ingred record into an IngredientInfo. Code, label, family and order are copied
 * unchanged; the allergen and active text flags become booleans through StringToBool.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Product.Ingredients;

namespace Id.Cuverie.Info.Mapping.Product.Ingredients
{
    public class IngredientDataToInfo : AbstractGenericMapper<ingred, IngredientInfo>
    {
        protected override IngredientInfo DoTransformation(ingred source, IMappingContext context)
        {
            // Order stays text here, while the product claim mapper parses its order into an int.
            return new IngredientInfo
            {
                Code = source.CODING_IG,
                Label = source.LIBING_IG,
                Family = source.FAMING_IG,
                Order = source.ORDRES_XX,
                Allergen = source.ALLERG_IG.StringToBool(),
                Active = source.IACTIF_IG.StringToBool()
            };
        }
    }
}
