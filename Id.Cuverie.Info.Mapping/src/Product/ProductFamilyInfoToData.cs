/*
 * Writes a ProductFamilyInfo into a fampro record. An update reuses the record held by an
 * UpdateMappingContext, and any other call creates an empty one. All fifteen columns are then
 * assigned in both cases, with flags going through BoolToString and everything else unchanged.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Product;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Product
{
    public class ProductFamilyInfoToData : AbstractGenericMapper<ProductFamilyInfo, fampro>
    {

        protected override fampro DoTransformation(ProductFamilyInfo source, IMappingContext context)
        {
            fampro target = null;

            if (context != null
                && context is UpdateMappingContext<fampro> updateContext)
            {
                target = updateContext.Data;
            }
            else
            {
                // The new record gets no key here; it is filled with the other columns below.
                target = new fampro();
            }

            target.ACTIVE_XX = source.ActiveData.BoolToString();
            target.CCHARG_XX = source.Specification;
            // The family code is written on update as well, so a differing Code in the info
            // changes the key column of the loaded record.
            target.CODFPR_FP = source.Code;
            target.CODGFP_GP = source.ProductGreatFamilyCode;
            target.COULEU_PR = source.ProductColour;
            target.COUPLA_XX = source.PlanColour;
            target.CPTPRO_FP = source.ProductCounter;
            target.GESANN_FP = source.YearManaging.BoolToString();
            target.GESCOM_PR = source.CompositionTracking.BoolToString();
            target.GESCOU_FP = source.ColourManaging.BoolToString();
            target.GESREV_FP = source.ClaimingManaging.BoolToString();
            target.LIBFPR_FP = source.Label;
            target.ORDRES_XX = source.Order;
            target.REGASS_FP = source.AssemblyRegroupingCode;
            target.TYPPRO_PR = source.ProductType;
            return target;
        }
    }
}
