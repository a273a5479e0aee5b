using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    /// <summary>
    /// Maps a composition to a header and a new detail row. Each save adds a history line instead
    /// of overwriting one.
    /// </summary>
    public class HarvestTeamCompositionInfoToData : AbstractGenericMapper<HarvestTeamCompositionInfo, HarvestTeamComposition>
    {
        protected override HarvestTeamComposition DoTransformation(HarvestTeamCompositionInfo source, IMappingContext context)
        {
            HarvestTeamComposition returnValue;

            if (context is UpdateMappingContext<HarvestTeamComposition> updateContext)
            {
                returnValue = updateContext.Data;

                // An update keeps the header and gives LastDetail a new detail with a fresh IdGen
                // id, tagged as a modification. The earlier detail is no longer referenced here.
                pseqdet detail = new()
                {
                    IDENTI_SE = returnValue.Header.IDENTI_SE,
                    IDTDET_SE = IdGen.GetId(),
                    TYPACT_SE = TeamActionType.Modification.Description()
                };

                returnValue.LastDetail = detail;
            }
            else
            {
                // On creation, the header and the first detail share source.Identifier. The detail
                // is tagged as a creation.
                returnValue = new();
                returnValue.Header = new()
                {
                    IDENTI_SE = source.Identifier,
                    ANNEEV_XX = source.HarvestYear
                };

                returnValue.LastDetail = new()
                {
                    IDENTI_SE = source.Identifier,
                    IDTDET_SE = IdGen.GetId(),
                    TYPACT_SE = TeamActionType.Creation.Description()
                };
            }

            // These fields are written to the detail in both branches, so each history line
            // records the full state.
            returnValue.LastDetail.CODEQU_EQ = source.HarvestTeam;
            returnValue.LastDetail.DATSUI_SE = source.Date;
            returnValue.LastDetail.HEUDEB_SE = source.StartTime;
            returnValue.LastDetail.HEUFIN_SE = source.EndTime;
            returnValue.LastDetail.NBPERS_SE = source.PersonsCount;

            // The active flag is kept on the header, so it is not part of the history.
            returnValue.Header.ACTIVE_XX = source.ActiveData;
            
            returnValue.LastDetail.CODUTI_UT = source.User;
            returnValue.LastDetail.INSTAN_XX = source.Instant;

            return returnValue;
        }
    }
}
