using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca.Model;

/// <summary>
/// Geometry of a harvest parcel as Viniteca returns it; the property names match ParcelGeometryInfo.
/// </summary>
public class VinitecaHarvestParcelGeometry
{
    [JsonPropertyName("parcelId")]
    public string ParcelIdentifier { get; set; }

    [JsonPropertyName("geometry")]
    public string Geometry { get; set; }
}
