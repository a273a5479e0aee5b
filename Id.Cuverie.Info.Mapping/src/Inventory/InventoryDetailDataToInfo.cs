/*
 * Maps an invcuvd inventory line to an InventoryDetailInfo. Text columns pass through
 * MappingTools.HandleString, the two volumes are copied as they are, and VALIDE_ID becomes a bool.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Inventory;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Inventory
{
    /// <summary>
    /// Mapper DAO -> Info d'un detail d'inventaire
    /// </summary>
    public class InventoryDetailDataToInfo : AbstractGenericMapper<invcuvd, InventoryDetailInfo>
    {
        protected override InventoryDetailInfo DoTransformation(invcuvd source, IMappingContext context)
        {
            // The real date and time are stored in two columns, DATREE_ID and HEUREE_ID, which
            // MakeDateTime combines into RealInstant. InventoryDetailInfoToData splits them back
            // with ToDateString and ToTimeString.
            return new InventoryDetailInfo
            {
                InventoryNumber = MappingTools.HandleString(source.NUMINV_IE),
                LineNumber = MappingTools.HandleString(source.NUMLIG_ID),
                Location = MappingTools.HandleString(source.CODLIE_LI),
                Tank = MappingTools.HandleString(source.CODCUV_CU),
                Product = MappingTools.HandleString(source.CODPRO_PR),
                TheoreticalVolume = source.VOLTHE_ID,
                RealVolume = source.VOLREE_ID,
                RealHeight = MappingTools.HandleString(source.HAUTCM_ID),
                RealInstant = MappingTools.MakeDateTime(source.DATREE_ID, source.HEUREE_ID),
                RealProduct = MappingTools.HandleString(source.PROREE_ID),
                Observations = MappingTools.HandleString(source.OBSERV_ID),
                Valide = MappingTools.StringToBool(source.VALIDE_ID),
                MovementNumber = MappingTools.HandleString(source.NUMMVT_MV),
                Operation = MappingTools.HandleString(source.NUMOPE_MO),
                MovementLine = MappingTools.HandleString(source.NUMLIG_ML)
            };
        }
    }
}
