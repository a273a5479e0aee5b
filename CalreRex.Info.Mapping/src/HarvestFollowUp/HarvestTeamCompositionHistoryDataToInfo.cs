/*
 * Turns one pseqdet detail row into a HarvestTeamCompositionHistory entry, so each stored detail
 * becomes one history line.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class HarvestTeamCompositionHistoryDataToInfo : AbstractGenericMapper<pseqdet, HarvestTeamCompositionHistory>
    {
        protected override HarvestTeamCompositionHistory DoTransformation(pseqdet source, IMappingContext context)
        {
            // PersonsCount is cast to int from NBPERS_SE. Action is rebuilt from the TYPACT_SE
            // text with EnumHelper.ToEnum; HarvestTeamCompositionInfoToData writes that text from
            // TeamActionType.Description(), so the two must stay matched.
            HarvestTeamCompositionHistory returnValue = new()
            {
                HarvestTeam = source.CODEQU_EQ,
                Date = source.DATSUI_SE,
                StartTime = source.HEUDEB_SE,
                EndTime = source.HEUFIN_SE,
                PersonsCount = (int)source.NBPERS_SE,
                User = source.CODUTI_UT,
                Instant = source.INSTAN_XX,
                Action = EnumHelper.ToEnum<TeamActionType>(source.TYPACT_SE)
            };

            return returnValue;
        }
    }
}
