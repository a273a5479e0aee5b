/*
 * Posts one activity with a ForceHours flag, which stays false when the JSON omits "forceHours".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternActivityPostModel
{
    [JsonPropertyName("cisternActivity")]
    public CisternActivityInfo CisternActivity { get; set; }

    [JsonPropertyName("forceHours")]
    public bool ForceHours { get; set; }
}
