/*
 * Writes a BatchPalettesInfo into a pmculot entity, reusing the entity from an update context or
 * creating one. IDTLOT_ML is taken from the source Identifier only on creation, so an update never
 * changes the stored key; year and center are overwritten in both cases.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class BatchPalettesInfoToData : AbstractGenericMapper<BatchPalettesInfo, pmculot>
    {
        protected override pmculot DoTransformation(BatchPalettesInfo source, IMappingContext context)
        {
            pmculot returnValue = null;

            if (context != null && context is UpdateMappingContext<pmculot>)
            {
                returnValue = ((UpdateMappingContext<pmculot>)context).Data;
            }
            else
            {
                returnValue = new() { IDTLOT_ML = source.Identifier };
            }

            returnValue.ANNEEV_XX = source.Year;
            returnValue.CODCEN_CN = source.Center;

            return returnValue;
        }
    }
}
