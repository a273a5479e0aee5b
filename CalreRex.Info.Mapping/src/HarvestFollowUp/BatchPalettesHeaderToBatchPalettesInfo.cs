/*
 * Starts a BatchPalettesInfo from a header, taking only Year and Center; Identifier is not set
 * here and keeps its default.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class BatchPalettesHeaderToBatchPalettesInfo : AbstractGenericMapper<BatchPalettesHeaderInfo, BatchPalettesInfo>
    {
        protected override BatchPalettesInfo DoTransformation(BatchPalettesHeaderInfo source, IMappingContext context)
        {
            return new BatchPalettesInfo() { Year = source.Year, Center = source.Center };
        }
    }
}
