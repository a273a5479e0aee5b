/*
 * Writes an IngredientInfo into an ingred record. An update changes the record carried by the
 * UpdateMappingContext, and any other call creates a new record keyed by the ingredient code. The
 * remaining fields are then overwritten in both cases, with strings going through HandleString and
 * flags through BoolToString.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Product.Ingredients;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Product.Ingredients
{
    public class IngredientInfoToData : AbstractGenericMapper<IngredientInfo, ingred>
    {
        protected override ingred DoTransformation(IngredientInfo source, IMappingContext context)
        {
            ingred target = null;

            // Any other context, null included, falls to the creation branch.
            if (context != null
                && context is UpdateMappingContext<ingred> updateContext)
            {
                target = updateContext.Data;
            }
            else
            {
                // The code is only written on creation, so an update keeps the stored key even
                // when source.Code differs.
                target = new ingred
                {
                    CODING_IG = source.Code.HandleString()
                };
            }

            target.LIBING_IG = source.Label.HandleString();
            target.FAMING_IG = source.Family.HandleString();
            target.ORDRES_XX = source.Order.HandleString();
            target.ALLERG_IG = source.Allergen.BoolToString();
            target.IACTIF_IG = source.Active.BoolToString();

            return target;
        }
    }
}
