/*
 * Writes an InventoryDetailInfo onto an invcuvd row, reusing the entity held by an
 * UpdateMappingContext or creating a new one. The inventory number and line number are set only on
 * creation. On update, the stored values are kept and every other column is overwritten from the
 * info.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Inventory;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Inventory
{
    /// <summary>
    /// Mapper Info -> DAO d'un detail d'inventaire
    /// </summary>
    public class InventoryDetailInfoToData : AbstractGenericMapper<InventoryDetailInfo, invcuvd>
    {
        protected override invcuvd DoTransformation(InventoryDetailInfo source, IMappingContext? context)
        {
            invcuvd data = context is UpdateMappingContext<invcuvd> ctx
                ? ctx.Data
                : new invcuvd
                {
                    NUMINV_IE = MappingTools.HandleString(source.InventoryNumber),
                    NUMLIG_ID = MappingTools.HandleString(source.LineNumber),
                };

            data.CODLIE_LI = MappingTools.HandleString(source.Location);
            data.CODCUV_CU = MappingTools.HandleString(source.Tank);
            data.CODPRO_PR = MappingTools.HandleString(source.Product);
            data.VOLTHE_ID = source.TheoreticalVolume;
            data.VOLREE_ID = source.RealVolume;
            data.HAUTCM_ID = MappingTools.HandleString(source.RealHeight);
            // RealInstant is split into separate date and time text columns, the reverse of
            // MakeDateTime in InventoryDetailDataToInfo.
            data.DATREE_ID = MappingTools.ToDateString(source.RealInstant);
            data.HEUREE_ID = MappingTools.ToTimeString(source.RealInstant);
            data.PROREE_ID = MappingTools.HandleString(source.RealProduct);
            data.OBSERV_ID = MappingTools.HandleString(source.Observations);
            // VALIDE_ID is written through BoolToString, matching the StringToBool read in the
            // reverse mapper.
            data.VALIDE_ID = MappingTools.BoolToString(source.Valide);
            data.NUMMVT_MV = MappingTools.HandleString(source.MovementNumber);
            data.NUMOPE_MO = MappingTools.HandleString(source.Operation);
            data.NUMLIG_ML = MappingTools.HandleString(source.MovementLine);

            return data;
        }
    }
}
