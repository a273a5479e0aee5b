/*
 * Converts a palette weighing record (pmcupes) into a PaletteWeighingInfo, copying identifiers,
 * crate and palette counts and types, the active flag and the ignore-in-weighing flag.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp;

public class PaletteWeighingDataToInfo : AbstractGenericMapper<pmcupes, PaletteWeighingInfo>
{
    protected override PaletteWeighingInfo DoTransformation(pmcupes source, IMappingContext context)
    {
        // The weights are cast explicitly to decimal; PaletteWeighingInfoToData casts them back to
        // double when writing.
        return new PaletteWeighingInfo()
        {
            Identifier = source.IDTPES_PP,
            ActionIdentifier = source.IDTACT_MA,
            CratesCount = source.NBRCAI_PP,
            CrateType = source.TYPCAI_PP,
            PalettesCount = source.NBRPAL_BP,
            PaletteType = source.TYPPAL_PP,
            GrossWeight = (decimal)source.PDSBRT_PP,
            NetWeight = (decimal)source.PDSNET_PP,
            IsActive = source.ACTIVE_XX,
            IgnoreInWeighing = source.IGNPRE_PP
        };
    }
}
