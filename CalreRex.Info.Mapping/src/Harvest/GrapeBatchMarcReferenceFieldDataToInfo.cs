/*
 * Converts a preflmd row, one field of a marc reference, into a GrapeBatchMarcReferenceFieldInfo.
 * HeaderCode carries CODREF_RL, the same code column that GrapeBatchMarcReferenceDataToInfo maps
 * to Code.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Harvest
{
    public class GrapeBatchMarcReferenceFieldDataToInfo : AbstractGenericMapper<preflmd, GrapeBatchMarcReferenceFieldInfo>
    {
        protected override GrapeBatchMarcReferenceFieldInfo DoTransformation(preflmd source, IMappingContext context)
        {
            // TAICHP_RD is narrowed to ushort. MODCAL_RD and TYPCHG_RD are parsed into their enums
            // with EnumHelper.ToEnum, so the stored codes must match those enums.
            return new GrapeBatchMarcReferenceFieldInfo()
            {
                HeaderCode = source.CODREF_RL,
                FieldName = source.NOMCHP_RD,
                OrderNumber = source.NUMTRI_RD,
                Length = (ushort)source.TAICHP_RD,
                WdCode = source.WDCODE_RD,
                CalculationMode = Id.Common.Tools.EnumHelper.ToEnum<ReferenceCalculationMode>(source.MODCAL_RD),
                ChangeType = Id.Common.Tools.EnumHelper.ToEnum<ReferenceChangeType>(source.TYPCHG_RD),
                EditOnBatchSheet = source.EDTPLO_RD
            };
        }
    }
}
