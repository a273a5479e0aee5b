/*
 * Writes an OenologicalProductInventoryDetailInfo into an invstkpo row. Under an
 * UpdateMappingContext it updates the row carried by the context; with any other context it
 * creates a new row. The key columns NUMINV_PE and NUMLIG_IV are set only on a new row, and every
 * other column is overwritten in both cases.
 */
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Cuverie.Model.OenologicalProduct;
using entities = Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Info.Mapping.OenologicalProduct
{
    public class OenologicalProductInventoryDetailInfoToData : AbstractGenericMapper<OenologicalProductInventoryDetailInfo, entities.invstkpo>
    {
        protected override entities.invstkpo DoTransformation ( OenologicalProductInventoryDetailInfo source, IMappingContext context )
        {
            // The pattern test is false for a null context or any other context type, so those
            // cases create a new row. In the update case, the context's Data object is modified in
            // place and returned, and its key columns are left as stored.
            var result = context is UpdateMappingContext<entities.invstkpo> oipUpdateCtx
                                 ? oipUpdateCtx.Data
                                 : new entities.invstkpo
                                   {
                                           NUMINV_PE = MappingTools.HandleString ( source.InventoryNumber ),
                                           NUMLIG_IV = MappingTools.HandleString ( source.LineNumber )
                                   };

            result.CODSIT_SE = MappingTools.HandleString ( source.Site );
            result.CODLIE_LI = MappingTools.HandleString ( source.Location );
            result.CODPRO_PR = MappingTools.HandleString ( source.Product );
            result.NUMLOT_PO = MappingTools.HandleString ( source.BatchNumber );
            result.CODTIE_TI = MappingTools.HandleString ( source.Vendor );
            result.UNITEP_ME = MappingTools.HandleString ( source.Unit );
            // Decimal quantities are converted back to double for the entity columns.
            result.QTPHYS_IV = System.Convert.ToDouble ( source.TheoreticalQuantity );
            result.QTINVE_IV = System.Convert.ToDouble ( source.RealQuantity );
            // The single InventoryDate value is split into separate date and time strings, the
            // inverse of the MakeDateTime call in the read mapper. The same split is applied to
            // InputDate.
            result.DATINV_IV = MappingTools.ToDateString ( source.InventoryDate );
            result.HEUINV_IV = MappingTools.ToTimeString ( source.InventoryDate );
            result.CODUTI_UT = MappingTools.HandleString ( source.User );
            result.DATSAI_IV = MappingTools.ToDateString ( source.InputDate );
            result.HEUSAI_IV = MappingTools.ToTimeString ( source.InputDate );
            // Flags are written with BoolToString, the inverse direction of the StringToBool calls
            // used when reading.
            result.CONTRO_IV = MappingTools.BoolToString ( source.ControlledLine );
            result.VALIDE_IV = MappingTools.BoolToString ( source.Valid );
            result.NUMMVT_MV = MappingTools.HandleString ( source.MovementNumber );

            return result;
        }
    }
}
