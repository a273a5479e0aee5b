/*
 * Writes an InventoryHeaderInfo onto an invcuve row, changing the entity of an
 * UpdateMappingContext in place or creating a new one. NUMINV_IE is set only on creation, so an
 * update never renumbers an inventory; every other column is overwritten from the info.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Inventory;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace Id.Cuverie.Info.Mapping.Inventory
{
    /// <summary>
    /// Mapper Info -> DAO d'un inventaire
    /// </summary>
    public class InventoryHeaderInfoToData : AbstractGenericMapper<InventoryHeaderInfo, invcuve>
    {
        protected override invcuve DoTransformation(InventoryHeaderInfo source, IMappingContext? context)
        {
            invcuve data = context is UpdateMappingContext<invcuve> ctx
                ? ctx.Data
                : new invcuve
                {
                    NUMINV_IE = MappingTools.HandleString(source.InventoryNumber),
                };

            data.NOMINV_IE = MappingTools.HandleString(source.Label);
            data.CODSIT_SE = MappingTools.HandleString(source.Site);
            data.CODUTC_IE = MappingTools.HandleString(source.Creator);
            data.CODUTR_IE = MappingTools.HandleString(source.Operator);
            // ToDateString and ToTimeString split each of the four instants into a date column and
            // a time column, the reverse of MakeDateTime in InventoryHeaderDataToInfo.
            data.DATINV_IE = MappingTools.ToDateString(source.InventoryInstant);
            data.HEUINV_IE = MappingTools.ToTimeString(source.InventoryInstant);
            // Type and status are stored as EnumHelper.Description text, which
            // InventoryHeaderDataToInfo reads back with ToEnum.
            data.TYPINV_IE = EnumHelper.Description(source.Type);
            data.STAINV_IE = EnumHelper.Description(source.Status);
            data.DATINC_IE = MappingTools.ToDateString(source.CreationInstant);
            data.HEUINC_IE = MappingTools.ToTimeString(source.CreationInstant);
            data.DATINE_IE = MappingTools.ToDateString(source.SendingInstant);
            data.HEUINE_IE = MappingTools.ToTimeString(source.SendingInstant);
            data.DATINT_IE = MappingTools.ToDateString(source.ValidationInstant);
            data.HEUINT_IE = MappingTools.ToTimeString(source.ValidationInstant);

            return data;
        }
    }
}
