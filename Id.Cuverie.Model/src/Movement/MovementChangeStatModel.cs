/*
 * Carries a state change for one movement number; all three fields are nullable strings, with the
 * date left unparsed.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement;

public class MovementChangeStatModel
{
    [JsonPropertyName("numMvt")]
    public string? MovementNumber { get; set; }

    [JsonPropertyName("stateValue")]
    public string? StateValue { get; set; }

    [JsonPropertyName("date")]
    public string? Date { get; set; }
}
