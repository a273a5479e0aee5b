/*
 * Reads one invstkpo inventory line into an OenologicalProductInventoryDetailInfo, the reverse of
 * OenologicalProductInventoryDetailInfoToData. String columns go through
 * MappingTools.HandleString, both quantities through Convert.ToDecimal, and each date/time column
 * pair through MappingTools.MakeDateTime.
 */
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Cuverie.Model.OenologicalProduct;
using entities = Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Info.Mapping.OenologicalProduct
{
    public class OenologicalProductInventoryDetailDataToInfo : AbstractGenericMapper<entities.invstkpo, OenologicalProductInventoryDetailInfo>
    {
        protected override OenologicalProductInventoryDetailInfo DoTransformation ( entities.invstkpo source, IMappingContext context )
        {
            return new OenologicalProductInventoryDetailInfo
                   {
                           InventoryNumber = MappingTools.HandleString ( source.NUMINV_PE ),
                           LineNumber      = MappingTools.HandleString ( source.NUMLIG_IV ),
                           Site            = MappingTools.HandleString ( source.CODSIT_SE ),
                           Location        = MappingTools.HandleString ( source.CODLIE_LI ),
                           Product         = MappingTools.HandleString ( source.CODPRO_PR ),
                           BatchNumber     = MappingTools.HandleString ( source.NUMLOT_PO ),
                           Vendor          = MappingTools.HandleString ( source.CODTIE_TI ),
                           Unit            = MappingTools.HandleString ( source.UNITEP_ME ),
                           TheoreticalQuantity = System.Convert.ToDecimal ( source.QTPHYS_IV ),
                           RealQuantity        = System.Convert.ToDecimal ( source.QTINVE_IV ),
                           InventoryDate       = MappingTools.MakeDateTime ( source.DATINV_IV, source.HEUINV_IV ).Value,
                           User                = MappingTools.HandleString ( source.CODUTI_UT ),
                           InputDate           = MappingTools.MakeDateTime ( source.DATSAI_IV, source.HEUSAI_IV ),
                           ControlledLine      = MappingTools.StringToBool ( source.CONTRO_IV ),
                           Valid               = MappingTools.StringToBool ( source.VALIDE_IV ),
                           MovementNumber      = MappingTools.HandleString ( source.NUMMVT_MV )
                   };
        }
    }
}
