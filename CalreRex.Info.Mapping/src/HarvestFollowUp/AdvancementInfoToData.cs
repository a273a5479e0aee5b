/*
 * Writes an AdvancementInfo into a pmcuavc entity, either filling the entity held by an update
 * context or creating a new one. The identifying and input fields (identifier, year, harvester,
 * surface identifiers, user, input time) are set only on creation. Harvest date, team, advancement
 * and active flag are written in both cases.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class AdvancementInfoToData : AbstractGenericMapper<AdvancementInfo, pmcuavc>
    {
        protected override pmcuavc DoTransformation(AdvancementInfo source, IMappingContext context)
        {
            pmcuavc returnValue = null;

            if (context != null && context is UpdateMappingContext<pmcuavc>)
            {
                returnValue = ((UpdateMappingContext<pmcuavc>)context).Data;
            }
            else
            {
                returnValue = new() 
                {
                    IDTAVC_MA = source.Identifier,
                    ANNEEV_XX = source.Year,
                    CODTIE_TI = MappingTools.HandleString(source.Harvester),
                    IDENTP_SU = MappingTools.HandleString(source.SurfaceIdentifier),
                    IDTVTK_MA = MappingTools.HandleString(source.VinitecaSurfaceIdentifier),
                    CODUTI_UT = MappingTools.HandleString(source.User),
                    DATSAI_MA = source.InputDateTime
                };
            }

            // HarvestDate must hold a value for the cast to DateTime; only its date part is kept,
            // so any time of day is dropped.
            returnValue.DATCUE_MA = DateOnly.FromDateTime((DateTime)source.HarvestDate);
            returnValue.CODEQU_EQ = MappingTools.HandleString(source.HarvestTeam);
            returnValue.AVANCE_MA = source.Advancement;
            returnValue.ACTIVE_XX = source.ActiveData;

            return returnValue;
        }
    }
}
