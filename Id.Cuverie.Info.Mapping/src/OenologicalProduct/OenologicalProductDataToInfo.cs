/*
 * Turns a prolot row into an OenologicalProductInfo. Text-encoded dates, a date/time column pair
 * and an active flag are decoded through MappingTools.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.OenologicalProduct;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.OenologicalProduct
{
    public class OenologicalProductDataToInfo : AbstractGenericMapper<prolot, OenologicalProductInfo>
    {
        protected override OenologicalProductInfo DoTransformation ( prolot source, IMappingContext context )
        {
            // Identifier is an explicit cast of NUMENR_XX to long. CreationDate and ExpirationDate
            // each come from a single date string, while InputDate combines the DATSAI_PO date
            // column with the HEUSAI_PO time column.
            return new OenologicalProductInfo
            {
                Identifier = (long) source.NUMENR_XX,
                Product = source.CODPRO_PR,
                Vendor = source.CODTIE_TI,
                User = source.CODUTI_UT,
                CreationDate = MappingTools.StringToDate ( source.DATCRE_PO ),
                ExpirationDate = MappingTools.StringToDate ( source.DATLIM_PO ),
                InputDate = MappingTools.MakeDateTime ( source.DATSAI_PO, source.HEUSAI_PO ),
                Active = MappingTools.StringToBool ( source.LOTACT_PO ),
                BatchNumber = source.NUMLOT_PO,
                Observation = source.OBSERV_PO
            };
        }
    }
}
