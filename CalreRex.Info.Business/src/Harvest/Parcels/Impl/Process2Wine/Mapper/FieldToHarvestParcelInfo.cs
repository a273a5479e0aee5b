/*
 * Maps a Process2Wine field to a HarvestParcelInfo. Extra information entries and the geometry are
 * added only when the context is a HarvestParcelMappingContext.
 */
using CalreRex.Info.Business.External.Process2Wine.Model;
using CalreRex.Info.Model.Harvest.Parcels;
using Id.Common.Mapping;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Process2Wine.Mapper;

public class FieldToHarvestParcelInfo : AbstractGenericMapper<Field, HarvestParcelInfo>
{
    protected override HarvestParcelInfo DoTransformation(Field source, IMappingContext context)
    {
        // A missing total area becomes 0 for both areas. The field name serves as both parcel code
        // and usual name, while the field code is the identifier.
        HarvestParcelInfo result = new()
        {
            Identifier = source.Code,
            ParcelCode = source.Name,
            ParcelUsualName = source.Name,
            AdministrativeArea = source.TotalArea ?? 0,
            Area = source.TotalArea ?? 0,
            GrapeVarietyCode = source.VarietalCode,
            GrapeVarietyLabel = source.VarietalName,
            VineyardCode = source.TownCode,
            VineyardLabel = source.TownName,
            EntityCode = source.FarmCode,
            EntityName = source.FarmName,
            FarmerCode = source.FarmerCode,
            FarmerName = source.FarmerName,
        };
        // Any other or null context leaves Informations unset and Geometry absent.
        if (context is HarvestParcelMappingContext contextProcess2Wine)
        {
            HandleAdditionalInformations(result, source, contextProcess2Wine);
            if (contextProcess2Wine.WithGeometry)
            {
                result.Geometry = source.Geometry;
            }
        }
        return result;
    }

    private void HandleAdditionalInformations(HarvestParcelInfo result, Field source, HarvestParcelMappingContext context)
    {
        // Two entries in fixed order: first the harvester, under the configured harvester label,
        // with farmer code and name; then the sector, whose value is reused as its code.
        result.Informations = [
            new()
            {
                Label = context.Parameters.HarvesterLabel,
                Code = source.FarmerCode,
                Value = source.FarmerName
            },
            new()
            {
                Label = context.Parameters.SectorLabel,
                Code = source.Sector,
                Value = source.Sector
            }];
    }
}
