using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement;

/// <summary>
/// Request to change a movement's date, hour and dock.
/// </summary>
public class MovementUpdateMhisModel
{
    [JsonPropertyName("numMvt")]
    public string? MovementNumber { get; set; }

    [JsonPropertyName("date")]
    public string? Date { get; set; }

    [JsonPropertyName("hour")]
    public string? Hour { get; set; }

    [JsonPropertyName("numDock")]
    public string? DockNumber { get; set; }
}
