/*
 * Writes a PaletteCriterionInfo into a pmcucrq entity, reusing the entity from an update context
 * or creating one. IDTMCQ_MC and IDTMCE_ME are set from the source only on creation. Palette
 * identifier, criterion and value are overwritten on both paths, so an update can change the
 * palette but keeps the stored header identifier.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class PaletteCriterionInfoToData : AbstractGenericMapper<PaletteCriterionInfo, pmcucrq>
    {
        protected override pmcucrq DoTransformation(PaletteCriterionInfo source, IMappingContext context)
        {
            pmcucrq returnValue = null;

            if (context != null && context is UpdateMappingContext<pmcucrq>)
            {
                returnValue = ((UpdateMappingContext<pmcucrq>)context).Data;
            }
            else
            {
                returnValue = new() 
                { 
                    IDTMCQ_MC = source.Identifier,
                    IDTMCE_ME = source.HeaderIdentifier
                };
            }

            returnValue.IDTPAL_MP = source.PaletteIdentifier;
            returnValue.CODCRQ_CQ = source.Criterion;
            returnValue.VALEUR_MC = source.Value;

            return returnValue;
        }
    }
}
