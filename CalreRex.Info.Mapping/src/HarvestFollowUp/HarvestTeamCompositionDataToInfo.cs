/*
 * Flattens a HarvestTeamComposition into one HarvestTeamCompositionInfo. Identifier, harvest year
 * and active flag come from Header. Team, date, times, person count, instant and user come from
 * LastDetail alone, so earlier details do not appear in the result. Both Header and LastDetail
 * must be set before this is called.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class HarvestTeamCompositionDataToInfo : AbstractGenericMapper<HarvestTeamComposition, HarvestTeamCompositionInfo>
    {
        protected override HarvestTeamCompositionInfo DoTransformation(HarvestTeamComposition source, IMappingContext context)
        {
            HarvestTeamCompositionInfo returnValue = new() 
            { 
                Identifier = source.Header.IDENTI_SE,
                HarvestYear = source.Header.ANNEEV_XX,

                HarvestTeam = source.LastDetail.CODEQU_EQ,
                Date = source.LastDetail.DATSUI_SE,
                StartTime = source.LastDetail.HEUDEB_SE,
                EndTime = source.LastDetail.HEUFIN_SE,
                PersonsCount = source.LastDetail.NBPERS_SE,
                ActiveData = source.Header.ACTIVE_XX,
                Instant = source.LastDetail.INSTAN_XX,
                User = source.LastDetail.CODUTI_UT
            };

            return returnValue;
        }
    }
}
