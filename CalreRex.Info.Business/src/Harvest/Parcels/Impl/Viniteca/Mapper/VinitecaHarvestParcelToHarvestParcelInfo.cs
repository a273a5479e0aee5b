/*
 * Turns a Viniteca harvest parcel into the model's HarvestParcelInfo by a straight field-for-field
 * copy, with no lookup, conversion or check. Null strings and the geometry string pass through
 * unchanged.
 */
using CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca.Model;
using CalreRex.Info.Model.Harvest.Parcels;
using Id.Common.Mapping;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca.Mapper;

/// <summary>
/// The Viniteca area code, transcoded as a vineyard code by the parcels worker, fills the vineyard
/// code.
/// </summary>
public class VinitecaHarvestParcelToHarvestParcelInfo : AbstractGenericMapper<VinitecaHarvestParcel, HarvestParcelInfo>
{
    protected override HarvestParcelInfo DoTransformation(VinitecaHarvestParcel source, IMappingContext context)
    {
        // AreaCode is the only value that changes name on the way: it lands in VineyardCode, and
        // every other property keeps its name.
        return new HarvestParcelInfo
        {
            Identifier = source.Identifier,
            ParcelCode = source.ParcelCode,
            ParcelUsualName = source.ParcelUsualName,
            AdministrativeArea = source.AdministrativeArea,
            Area = source.Area,
            GrapeVarietyCode = source.GrapeVarietyCode,
            GrapeVarietyLabel = source.GrapeVarietyLabel,
            VineyardCode = source.AreaCode,
            EntityCode = source.EntityCode,
            EntityName = source.EntityName,
            Geometry = source.Geometry,
        };
    }
}
