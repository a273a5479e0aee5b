/*
 * Writes a PaletteWeighingInfo onto a pmcupes record, updating the one supplied by an
 * UpdateMappingContext<pmcupes> or creating a new one. Both keys, the weighing identifier and the
 * action identifier, are set only on creation, while counts, types, weights and flags are
 * overwritten in both cases.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp;

public class PaletteWeighingInfoToData : AbstractGenericMapper<PaletteWeighingInfo, pmcupes>
{
    protected override pmcupes DoTransformation(PaletteWeighingInfo source, IMappingContext context)
    {
        pmcupes data = null;

        if (context != null && context is UpdateMappingContext<pmcupes>)
        {
            data = (context as UpdateMappingContext<pmcupes>).Data;
        }
        else
        {
            data = new pmcupes()
            {
                IDTPES_PP = source.Identifier,
                IDTACT_MA = source.ActionIdentifier
            };
        }

        data.NBRCAI_PP = source.CratesCount;
        data.TYPCAI_PP = MappingTools.HandleString(source.CrateType);
        data.NBRPAL_BP = source.PalettesCount;
        data.TYPPAL_PP = MappingTools.HandleString(source.PaletteType);
        // The decimal weights go back to the double columns, reversing the cast done when reading.
        data.PDSBRT_PP = (double)source.GrossWeight;
        data.PDSNET_PP = (double)source.NetWeight;
        data.IGNPRE_PP = source.IgnoreInWeighing;
        data.ACTIVE_XX = source.IsActive;

        return data;
    }
}
