/*
 * Converts a phislot row into an ActionHistoryInfo. The year, center and batch number columns are
 * grouped into a GrapeBatchIdentifier. TYPACT_HL is parsed into PaletteBatchActionType, and
 * QTEPAL_PL is converted to decimal kilos.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class ActionHistoryDataToInfo : AbstractGenericMapper<phislot, ActionHistoryInfo>
    {
        protected override ActionHistoryInfo DoTransformation(phislot source, IMappingContext context)
        {
            // CNTPES_XX supplies the batch center. CNTDES_HL and LOTDES_HL are copied unchanged as
            // the destination center and batch.
            return new ActionHistoryInfo
            {
                Batch = new GrapeBatchIdentifier
                {
                    Year = source.ANNEEV_XX,
                    Center = source.CNTPES_XX,
                    Number = source.NUMLOT_LO
                },
                PaletteIdentifier = source.IDTPAL_MP,
                User = source.CODUTI_UT,
                ActionIntant = source.INSTAN_XX,
                ActionType = EnumHelper.ToEnum<PaletteBatchActionType>(source.TYPACT_HL),
                Kilos = (decimal)source.QTEPAL_PL,
                DockLine = source.LIGTRV_LQ,
                DestinationBatch = source.LOTDES_HL,
                DestinationCenter = source.CNTDES_HL
            };
        }
    }
}
