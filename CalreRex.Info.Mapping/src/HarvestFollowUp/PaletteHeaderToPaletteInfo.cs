/*
 * Builds a PaletteInfo from a PaletteHeaderInfo by copying each header field to the property of
 * the same name, with no conversion or defaulting.
 */
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp;

public class PaletteHeaderToPaletteInfo : AbstractGenericMapper<PaletteHeaderInfo, PaletteInfo>
{
    protected override PaletteInfo DoTransformation(PaletteHeaderInfo source, IMappingContext context)
    {
        // Only header-level fields are filled here; the identifier, current state, centers,
        // vehicles and sending or receipt dates stay at their PaletteInfo defaults.
        return new PaletteInfo()
        {
            Year = source.Year,
            VinitecaSurfaceIdentifier = source.VinitecaSurfaceIdentifier,
            VinitecaHarvester = source.VinitecaHarvester,
            ParcelCode = source.ParcelCode,
            Harvester = source.Harvester,
            SurfaceIdentifier = source.SurfaceIdentifier,
            GrapeVariety = source.GrapeVariety,
            Town = source.Town,
            HarvestTeam = source.HarvestTeam,
            ExternalCode = source.ExternalCode,
            Product = source.Product,
            CratesCount = source.CratesCount,
            CustomData1 = source.CustomData1,
            CustomData2 = source.CustomData2,
            CustomData3 = source.CustomData3,
            CustomData4 = source.CustomData4,
            CustomData5 = source.CustomData5,
            QualityNote = source.QualityNote,
            HarvestDate = source.HarvestDate,
        };
    }
}
