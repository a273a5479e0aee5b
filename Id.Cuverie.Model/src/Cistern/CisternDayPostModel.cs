/*
 * Wraps a single CisternActivityInfo under the JSON key "cisternActivity".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternDayPostModel
{
    [JsonPropertyName("cisternActivity")]
    public CisternActivityInfo cisternActivity { get; set; }
}
