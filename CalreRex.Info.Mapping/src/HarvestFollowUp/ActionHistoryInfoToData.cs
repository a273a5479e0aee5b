/*
 * Converts an ActionHistoryInfo into a new phislot row. It is the reverse of
 * ActionHistoryDataToInfo, and the context is ignored, so it always builds a new row.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class ActionHistoryInfoToData : AbstractGenericMapper<ActionHistoryInfo, phislot>
    {
        protected override phislot DoTransformation(ActionHistoryInfo source, IMappingContext context)
        {
            // TYPACT_HL is written as the text Description() returns. ActionHistoryDataToInfo
            // reads it back with EnumHelper.ToEnum, so the same action type comes back only if
            // ToEnum accepts that text. Kilos is converted back to double.
            return new phislot
            {
                INSTAN_XX = source.ActionIntant,
                ANNEEV_XX = source.Batch.Year,
                CNTPES_XX = source.Batch.Center,
                NUMLOT_LO = source.Batch.Number,
                IDTPAL_MP = MappingTools.HandleString(source.PaletteIdentifier),
                CODUTI_UT = MappingTools.HandleString(source.User),
                TYPACT_HL = source.ActionType.Description(),
                QTEPAL_PL = (double)source.Kilos,
                LIGTRV_LQ = source.DockLine,
                CNTDES_HL = MappingTools.HandleString(source.DestinationCenter),
                LOTDES_HL = MappingTools.HandleString(source.DestinationBatch)
            };
        }
    }
}
