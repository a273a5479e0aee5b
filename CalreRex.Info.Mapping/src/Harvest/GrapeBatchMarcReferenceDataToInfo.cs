/*
 * Converts a preflme row into a GrapeBatchMarcReferenceInfo, copying each column to its matching
 * property. Only two values are converted rather than copied: the maximum length and the
 * separator.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Harvest
{
    public class GrapeBatchMarcReferenceDataToInfo : AbstractGenericMapper<preflme, GrapeBatchMarcReferenceInfo>
    {
        protected override GrapeBatchMarcReferenceInfo DoTransformation(preflme source, IMappingContext context)
        {
            // LGMAXI_RL is narrowed to ushort. SEPARA_RL is turned into a ReferenceSeparator by
            // EnumHelper.ToEnum, so the stored value must be one that ToEnum maps.
            return new GrapeBatchMarcReferenceInfo()
            {
                Code = source.CODREF_RL,
                Label = source.LIBREF_RL,
                ShortLabel = source.LIBRED_RL,
                MaxLength = (ushort)source.LGMAXI_RL,
                Separator = Id.Common.Tools.EnumHelper.ToEnum<ReferenceSeparator>(source.SEPARA_RL),
                Order = source.ORDRES_XX,
                ActiveData = source.ACTIVE_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX
            };
        }
    }
}
