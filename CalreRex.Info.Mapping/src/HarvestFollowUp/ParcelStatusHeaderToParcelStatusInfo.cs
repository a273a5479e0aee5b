/*
 * Builds a ParcelStatusInfo from a ParcelStatusHeaderInfo, copying year, harvester, surface
 * identifiers and the finished flag.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp;

public class ParcelStatusHeaderToParcelStatusInfo : AbstractGenericMapper<ParcelStatusHeaderInfo, ParcelStatusInfo>
{
    protected override ParcelStatusInfo DoTransformation(ParcelStatusHeaderInfo source, IMappingContext context)
    {
        // Identifier is left at its default, so the result carries no record key.
        return new ParcelStatusInfo()
        {
            Year = source.Year,
            VinitecaSurfaceIdentifier = source.VinitecaSurfaceIdentifier,
            Harvester = source.Harvester,
            SurfaceIdentifier = source.SurfaceIdentifier,
            HarvestFinished = source.HarvestFinished
        };
    }
}
