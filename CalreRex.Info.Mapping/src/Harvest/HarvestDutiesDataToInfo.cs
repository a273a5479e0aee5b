/*
 * Converts a HarvestSurfaceDuties result into a HarvestDutiesInfo. It copies the identifying
 * fields and the partial, worked and total areas, then adds up to two situation blocks. The
 * harvester's own situation and the sharing third's situation are each mapped only when present on
 * the source.
 */
using CalreRex.Data.Entities.Manager.Harvest.Duty;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Harvest
{
    public class HarvestDutiesDataToInfo : AbstractGenericMapper<HarvestSurfaceDuties, HarvestDutiesInfo>
    {
        protected override HarvestDutiesInfo DoTransformation(HarvestSurfaceDuties source, IMappingContext context)
        {
            // The area properties are renamed from Area to Surface. For example, PartialArea
            // becomes PartialSurface.
            HarvestDutiesInfo dest = new HarvestDutiesInfo
            {
                Harvester = source.Harvester,
                LineTpe = source.LineType,
                SharingMode = source.SharingMode,
                SharingThird = source.SharingThird,
                Breaks = source.Breaks,
                ProductFamily = source.ProductFamily,
                Product = source.Product,
                Ranking = source.Ranking,
                PartialSurface = source.PartialArea,
                WorkedSurface = source.WorkedArea,
                TotalSurface = source.TotalArea
            };

            // A missing harvester situation leaves HarvesterSituation unset instead of failing.
            // The source's Duty becomes Due.
            if (source.HarvesterSituation != null)
            {
                dest.HarvesterSituation = new HarvestSituationInfo()
                {
                    Due = source.HarvesterSituation.Duty,
                    Delivered = source.HarvesterSituation.Delivered,
                    External = source.HarvesterSituation.External
                };
            }

            // The sharing third's situation is handled the same way, independently of the
            // harvester's. So either block, both or neither may be set.
            if (source.SharingThirdSituation != null)
            {
                dest.SharingSituation = new HarvestSituationInfo()
                {
                    Due = source.SharingThirdSituation.Duty,
                    Delivered = source.SharingThirdSituation.Delivered,
                    External = source.SharingThirdSituation.External
                };
            }

            return dest;
        }
    }
}
