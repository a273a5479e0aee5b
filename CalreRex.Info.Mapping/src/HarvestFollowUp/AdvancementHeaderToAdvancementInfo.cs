/*
 * Builds an AdvancementInfo from an AdvancementHeaderInfo, and the result is always a new object.
 * When the mapping context carries an existing AdvancementInfo, the result keeps that record's
 * Identifier and Year. Otherwise Year comes from the header and Identifier is left unset. Every
 * other copied field comes from the header in both cases.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class AdvancementHeaderToAdvancementInfo : AbstractGenericMapper<AdvancementHeaderInfo, AdvancementInfo>
    {
        protected override AdvancementInfo DoTransformation(AdvancementHeaderInfo source, IMappingContext context)
        {
            AdvancementInfo returnValue;
            // Only an UpdateMappingContext typed for AdvancementInfo counts as an update; any
            // other context, including null, takes the creation path.
            if (context is UpdateMappingContext<AdvancementInfo> updateContext)
            {
                returnValue = new() { Identifier = updateContext.Data.Identifier, Year = updateContext.Data.Year };
            }
            else
            {
                returnValue = new() { Year = source.Year };
            }

            returnValue.VinitecaSurfaceIdentifier = source.VinitecaSurfaceIdentifier;
            returnValue.Harvester = source.Harvester;
            returnValue.SurfaceIdentifier = source.SurfaceIdentifier;
            returnValue.Advancement = source.Advancement;
            returnValue.HarvestTeam = source.HarvestTeam;
            returnValue.InputDateTime = source.InputDateTime;
            returnValue.User = source.User;
            returnValue.HarvestDate = source.HarvestDate;
            returnValue.ActiveData = source.ActiveData;

            return returnValue;
        }
    }
}
