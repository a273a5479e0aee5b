/*
 * Carries only the device ID to unlink.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class UnlinkDeviceModel
{
    [JsonPropertyName("deviceId")]
    public string DeviceId { get; set; }
}
