/*
 * Sends a device ID with a batch of timestamped positions. DevicePosition, declared alongside,
 * holds one X/Y point and its timestamp.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class DeviceTrackingPostModel
{
    [JsonPropertyName("deviceId")]
    public string DeviceId { get; set; }

    /// <summary>
    /// Stays null when the JSON omits "positions", and the list keeps the order the payload sends.
    /// </summary>
    [JsonPropertyName("positions")]
    public IList<DevicePosition> Positions { get; set; }
}

public class DevicePosition
{
    [JsonPropertyName("positionX")]
    public double PositionX { get; set; }

    [JsonPropertyName("positionY")]
    public double PositionY { get; set; }

    [JsonPropertyName("timestamp")]
    public DateTime Timestamp { get; set; }
}
