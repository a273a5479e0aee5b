/*
 * Receives one parcel of the Viniteca response through System.Text.Json. Each property is bound to
 * a JSON key by its attribute, so a property can be renamed without touching the wire format, but
 * changing a key breaks the binding.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca.Model;

/// <summary>
/// Harvest parcel as Viniteca returns it; the property names match HarvestParcelInfo.
/// </summary>
public class VinitecaHarvestParcel
{
    /// <summary>
    /// The key is parcelId, not identifier; a missing key leaves Identifier null.
    /// </summary>
    [JsonPropertyName("parcelId")]
    public string Identifier { get; set; }

    [JsonPropertyName("harvestParcelCode")]
    public string ParcelCode { get; set; }

    [JsonPropertyName("harvestParcelName")]
    public string ParcelUsualName { get; set; }

    [JsonPropertyName("administrativeArea")]
    public decimal AdministrativeArea { get; set; }

    [JsonPropertyName("area")]
    public decimal Area { get; set; }

    /// <summary>
    /// Read from areaCode; the mapper moves it into VineyardCode.
    /// </summary>
    [JsonPropertyName("areaCode")]
    public string AreaCode { get; set; }

    [JsonPropertyName("grapeVarietyCode")]
    public string GrapeVarietyCode { get; set; }

    [JsonPropertyName("grapeVarietyLabel")]
    public string GrapeVarietyLabel { get; set; }

    [JsonPropertyName("entityCode")]
    public string EntityCode { get; set; }

    /// <summary>
    /// The key entityLabel, not entityName, fills EntityName.
    /// </summary>
    [JsonPropertyName("entityLabel")]
    public string EntityName { get; set; }

    [JsonPropertyName("geometry")]
    public string Geometry { get; set; }
}
