/*
 * Reads a fampro product family record into a ProductFamilyInfo. The five flag columns (active,
 * claim, colour, composition and year management) become booleans through StringToBool. Every
 * other column, including the order, the plan colour and the product counter, is copied as it is.
 * ProductFamilyInfoToData writes the same fifteen columns back.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Product;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Product
{
    public class ProductFamilyDataToInfo : AbstractGenericMapper<fampro, ProductFamilyInfo>
    {
        protected override ProductFamilyInfo DoTransformation(fampro source, IMappingContext context)
        {
            // Order stays a string here and in ProductFamilyInfoToData, so neither side parses it.
            return new ProductFamilyInfo
            {
                ActiveData = source.ACTIVE_XX.StringToBool()
                , AssemblyRegroupingCode = source.REGASS_FP
                , ClaimingManaging = source.GESREV_FP.StringToBool()
                , Code = source.CODFPR_FP
                , ColourManaging = source.GESCOU_FP.StringToBool()
                , CompositionTracking = source.GESCOM_PR.StringToBool()
                , Label = source.LIBFPR_FP
                , Order = source.ORDRES_XX
                , PlanColour = source.COUPLA_XX
                , ProductColour = source.COULEU_PR
                , ProductCounter = source.CPTPRO_FP
                , ProductGreatFamilyCode = source.CODGFP_GP
                , ProductType = source.TYPPRO_PR
                , Specification = source.CCHARG_XX
                , YearManaging = source.GESANN_FP.StringToBool()
            };
        }
    }
}
