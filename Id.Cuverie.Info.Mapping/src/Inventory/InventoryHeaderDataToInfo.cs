/*
 * Maps an invcuve inventory header to an InventoryHeaderInfo. Text columns go through
 * HandleString, and EnumHelper.ToEnum turns the type and status text into the nested InventoryType
 * and InventoryStatus enums. MakeDateTime merges each of the four date and time column pairs
 * (inventory, creation, sending and validation) into one instant.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Inventory;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace Id.Cuverie.Info.Mapping.Inventory
{
    /// <summary>
    /// Mapper DAO -> Info d'un inventaire
    /// </summary>
    public class InventoryHeaderDataToInfo : AbstractGenericMapper<invcuve, InventoryHeaderInfo>
    {
        protected override InventoryHeaderInfo DoTransformation(invcuve source, IMappingContext? context)
        {
            // A change to how type or status text maps to an enum must be matched in
            // InventoryHeaderInfoToData, which writes both back with EnumHelper.Description.
            return new InventoryHeaderInfo
            {
                InventoryNumber = MappingTools.HandleString(source.NUMINV_IE),
                Label = MappingTools.HandleString(source.NOMINV_IE),
                Site = MappingTools.HandleString(source.CODSIT_SE),
                Creator = MappingTools.HandleString(source.CODUTC_IE),
                Operator = MappingTools.HandleString(source.CODUTR_IE),
                InventoryInstant = MappingTools.MakeDateTime(source.DATINV_IE, source.HEUINV_IE),
                Type = EnumHelper.ToEnum<InventoryHeaderInfo.InventoryType>(source.TYPINV_IE),
                Status = EnumHelper.ToEnum<InventoryHeaderInfo.InventoryStatus>(source.STAINV_IE),
                CreationInstant = MappingTools.MakeDateTime(source.DATINC_IE, source.HEUINC_IE),
                SendingInstant = MappingTools.MakeDateTime(source.DATINE_IE, source.HEUINE_IE),
                ValidationInstant = MappingTools.MakeDateTime(source.DATINT_IE, source.HEUINT_IE)
            };
        }
    }
}
