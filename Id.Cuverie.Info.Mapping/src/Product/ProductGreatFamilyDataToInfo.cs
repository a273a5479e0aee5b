/*
 * Reads a gfampro record into a ProductGreatFamilyInfo. The active, assembly array and tasting
 * array columns become booleans through StringToBool. The composition tracking column is passed on
 * raw, whereas the family mapper converts its own composition flag.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Product;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Product
{
    public class ProductGreatFamilyDataToInfo : AbstractGenericMapper<gfampro, ProductGreatFamilyInfo>
    {
        protected override ProductGreatFamilyInfo DoTransformation(gfampro source, IMappingContext context)
        {
            return new ProductGreatFamilyInfo
            {
                ActiveData = source.ACTIVE_XX.StringToBool()
                , AssemblyArray = source.VCPASS_GP.StringToBool()
                , Code = source.CODGFP_GP
                , CompositionTracked = source.GESCOM_PR
                , Label = source.LIBGFP_GP
                , Order = source.ORDRES_XX
                , ProductType = source.TYPPRO_GP
                , TastingArray = source.VCPDEG_GP.StringToBool()
            };
        }

    }
}
