/*
 * Writes a ProductGreatFamilyInfo into a gfampro record, reusing the record from an
 * UpdateMappingContext or creating an empty one. All eight columns are then assigned in both
 * cases.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Product;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Product
{
    public class ProductGreatFamilyInfoToData : AbstractGenericMapper<ProductGreatFamilyInfo, gfampro>
    {
        protected override gfampro DoTransformation(ProductGreatFamilyInfo source, IMappingContext context)
        {
            gfampro target = null;

            if (context != null && context is UpdateMappingContext<gfampro> updateContext)
            {
                target = updateContext.Data;
            }
            else
            {
                target = new gfampro();
            }

            target.ACTIVE_XX = source.ActiveData.BoolToString();
            // Code is assigned in both branches, so an update can change the key of the loaded
            // record.
            target.CODGFP_GP = source.Code;
            // GESCOM_PR is copied unchanged, as the read side does not convert it either.
            target.GESCOM_PR = source.CompositionTracked;
            target.LIBGFP_GP = source.Label;
            target.ORDRES_XX = source.Order;
            target.TYPPRO_GP = source.ProductType;
            target.VCPASS_GP = source.AssemblyArray.BoolToString();
            target.VCPDEG_GP = source.TastingArray.BoolToString();
            return target;
        }
    }
}
