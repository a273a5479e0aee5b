/*
 * Converts a pmcuavc row into an AdvancementInfo, copying the advancement's identifiers,
 * harvester, surface, team and user.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class AdvancementDataToInfo : AbstractGenericMapper<pmcuavc, AdvancementInfo>
    {
        protected override AdvancementInfo DoTransformation(pmcuavc source, IMappingContext context)
        {
            // Only DATCUE_MA is converted, through MappingTools.ToDateTime, to give HarvestDate.
            // DATSAI_MA is assigned directly to InputDateTime.
            return new AdvancementInfo()
            {
                Year = source.ANNEEV_XX,
                Identifier = source.IDTAVC_MA,
                VinitecaSurfaceIdentifier = source.IDTVTK_MA,
                Harvester = source.CODTIE_TI,
                SurfaceIdentifier = source.IDENTP_SU,
                Advancement = source.AVANCE_MA,
                HarvestTeam = source.CODEQU_EQ,
                InputDateTime = source.DATSAI_MA,
                User = source.CODUTI_UT,
                HarvestDate = MappingTools.ToDateTime(source.DATCUE_MA),
                ActiveData = source.ACTIVE_XX
            };
        }
    }
}
