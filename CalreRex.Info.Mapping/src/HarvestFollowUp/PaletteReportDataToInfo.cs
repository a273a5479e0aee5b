/*
 * Converts a PaletteReport aggregate into a PaletteReportInfo, copying the crate, count and break
 * figures as they are.
 */
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp;

public class PaletteReportDataToInfo : AbstractGenericMapper<PaletteReport, PaletteReportInfo>
{
    protected override PaletteReportInfo DoTransformation(PaletteReport source, IMappingContext context)
    {
        // Weight is the only field that needs an explicit cast to decimal.
        return new PaletteReportInfo()
        {
            Weight = (decimal)source.Weight,
            Crates = source.Crates,
            Count = source.Count,
            Breaks = source.Breaks
        };
    }
}
