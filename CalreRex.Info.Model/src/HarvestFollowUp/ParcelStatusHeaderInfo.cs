/*
 * Harvest status of one parcel for a year: VinitecaSurfaceIdentifier and SurfaceIdentifier, the
 * harvester, and whether harvesting is finished, which is false by default.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class ParcelStatusHeaderInfo {

    [JsonPropertyName("annee")]
    public String? Year { get; set; }

    [JsonPropertyName("idtSurfaceViniteca")]
    public String? VinitecaSurfaceIdentifier { get; set; }

    [JsonPropertyName("livreur")]
    public String? Harvester { get; set; }

    [JsonPropertyName("idtSurface")]
    public String? SurfaceIdentifier { get; set; }

    [JsonPropertyName("termine")]
    public Boolean HarvestFinished { get; set; }

}
