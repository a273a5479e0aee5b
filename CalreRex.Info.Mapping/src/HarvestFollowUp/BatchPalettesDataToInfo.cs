/*
 * Reads a pmculot entity into a new BatchPalettesInfo, copying only its identifier, year and
 * center unchanged.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class BatchPalettesDataToInfo : AbstractGenericMapper<pmculot, BatchPalettesInfo>
    {
        protected override BatchPalettesInfo DoTransformation(pmculot source, IMappingContext context)
        {
            return new BatchPalettesInfo() { Identifier = source.IDTLOT_ML, Year = source.ANNEEV_XX, Center = source.CODCEN_CN };
        }
    }
}
