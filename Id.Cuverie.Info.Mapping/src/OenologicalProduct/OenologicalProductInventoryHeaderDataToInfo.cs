/*
 * Reads an invstkpe inventory header into an OenologicalProductInventoryHeaderInfo. Text columns
 * pass through HandleString, the type and status codes become nested enum values through
 * EnumHelper.ToEnum, and four date/time column pairs are merged by MakeDateTime.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.OenologicalProduct;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace Id.Cuverie.Info.Mapping.OenologicalProduct
{
    public class OenologicalProductInventoryHeaderDataToInfo : AbstractGenericMapper<invstkpe, OenologicalProductInventoryHeaderInfo>
    {
        protected override OenologicalProductInventoryHeaderInfo DoTransformation ( invstkpe source, IMappingContext context )
        {
            // InventoryInstant and CreationInstant take .Value of MakeDateTime, so those column
            // pairs must yield a value. SendingInstant and ValidationInstant keep the nullable
            // result and may stay empty. The write mapper stores Type and Status with
            // Description(), which ToEnum reads back here.
            return new OenologicalProductInventoryHeaderInfo
                   {
                           InventoryNumber       = MappingTools.HandleString ( source.NUMINV_PE ),
                           Label                 = MappingTools.HandleString ( source.NOMINV_PE ),
                           InventoryInstant      = MappingTools.MakeDateTime ( source.DATINV_PE, source.HEUINV_PE ).Value,
                           Type                  = EnumHelper.ToEnum<OenologicalProductInventoryHeaderInfo.InventoryType> ( source.TYPINV_PE ),
                           Creator               = MappingTools.HandleString ( source.CODUTC_PE ),
                           Operator              = MappingTools.HandleString ( source.CODUTR_PE ),
                           Status                = EnumHelper.ToEnum<OenologicalProductInventoryHeaderInfo.InventoryStatus> ( source.STAINV_PE ),
                           CreationInstant       = MappingTools.MakeDateTime ( source.DATINC_PE, source.HEUINC_PE ).Value,
                           SendingInstant        = MappingTools.MakeDateTime ( source.DATINE_PE, source.HEUINE_PE ),
                           ValidationInstant     = MappingTools.MakeDateTime ( source.DATINT_PE, source.HEUINT_PE ),
                   };
        }
    }
}
