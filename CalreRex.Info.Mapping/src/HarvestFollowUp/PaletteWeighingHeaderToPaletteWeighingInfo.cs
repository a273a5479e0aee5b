/*
 * Builds a PaletteWeighingInfo from a PaletteWeighingHeaderInfo by copying counts, types, weights
 * and the ignore flag.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp;

public class PaletteWeighingHeaderToPaletteWeighingInfo : AbstractGenericMapper<PaletteWeighingHeaderInfo, PaletteWeighingInfo>
{
    protected override PaletteWeighingInfo DoTransformation(PaletteWeighingHeaderInfo source, IMappingContext context)
    {
        // Identifier, ActionIdentifier and IsActive are not set here and keep their defaults.
        return new PaletteWeighingInfo()
        {
            CratesCount = source.CratesCount,
            CrateType = source.CrateType,
            PalettesCount = source.PalettesCount,
            PaletteType = source.PaletteType,
            GrossWeight = source.GrossWeight,
            NetWeight = source.NetWeight,
            IgnoreInWeighing = source.IgnoreInWeighing
        };
    }
}
