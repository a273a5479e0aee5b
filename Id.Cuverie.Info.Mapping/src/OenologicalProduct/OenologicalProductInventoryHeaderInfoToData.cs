/*
 * Writes an OenologicalProductInventoryHeaderInfo into an invstkpe row. It reuses the row from an
 * UpdateMappingContext when one is given and creates a new one otherwise. After the key block,
 * each column is overwritten in either case: every instant is split into date and time strings,
 * and both enums are stored as their Description() text.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.OenologicalProduct;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace Id.Cuverie.Info.Mapping.OenologicalProduct
{
    public class OenologicalProductInventoryHeaderInfoToData : AbstractGenericMapper<OenologicalProductInventoryHeaderInfo, invstkpe>
    {
        protected override invstkpe DoTransformation ( OenologicalProductInventoryHeaderInfo source, IMappingContext context )
        {
            // The inventory number, creator and creation instant (read-only in JSON) are set only
            // on a new row; on update those of the existing row are kept.
            var result = context is UpdateMappingContext<invstkpe> oipUpdateCtx
                                 ? oipUpdateCtx.Data
                                 : new invstkpe
                                   {
                                           NUMINV_PE = MappingTools.HandleString ( source.InventoryNumber ),
                                           CODUTC_PE = MappingTools.HandleString ( source.Creator ),
                                           DATINC_PE = MappingTools.ToDateString ( source.CreationInstant ),
                                           HEUINC_PE = MappingTools.ToTimeString ( source.CreationInstant ),
                                   };

            // These assignments run for new and existing rows alike, so an update replaces the
            // stored label, inventory instant, type, operator, status, and sending and validation
            // instants with the Info's values.
            result.NOMINV_PE = MappingTools.HandleString ( source.Label );
            result.DATINV_PE = MappingTools.ToDateString(source.InventoryInstant);
            result.HEUINV_PE = MappingTools.ToTimeString(source.InventoryInstant);
            // Type and Status are stored as Description() text, which the read mapper turns back
            // into enums with EnumHelper.ToEnum. A changed description therefore changes the
            // stored code.
            result.TYPINV_PE = source.Type.Description ();
            result.CODUTR_PE = MappingTools.HandleString ( source.Operator );
            result.STAINV_PE = source.Status.Description ();
            // The sending and validation instants are written on every call, including updates, in
            // the same date-string and time-string pairs that the read mapper recombines.
            result.DATINE_PE = MappingTools.ToDateString ( source.SendingInstant );
            result.HEUINE_PE = MappingTools.ToTimeString ( source.SendingInstant );
            result.DATINT_PE = MappingTools.ToDateString ( source.ValidationInstant );
            result.HEUINT_PE = MappingTools.ToTimeString ( source.ValidationInstant );

            return result;
        }
    }
}
