/*
 * Links a device ID to a cistern and a target site. The English property names sit over French
 * JSON keys such as "citerne".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class LinkDeviceModel
{
    [JsonPropertyName("deviceId")]
    public string DeviceId { get; set; }

    [JsonPropertyName("citerne")]
    public string CisternId { get; set; }

    [JsonPropertyName("siteDestination")]
    public string TargetSite { get; set; }
}
