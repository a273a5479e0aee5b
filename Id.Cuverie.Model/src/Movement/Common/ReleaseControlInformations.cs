using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement.Common;

/// <summary>
/// Release control state of a cistern compartment.
/// </summary>
public class ReleaseControlInformations
{
    [JsonPropertyName("libere")]
    public bool Released { get; set; }
}
