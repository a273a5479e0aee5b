/*
 * Wraps a CisternTrackingSubmitInfo under the JSON key "cisternActivity".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternTrackingPostModel
{
    [JsonPropertyName("cisternActivity")]
    public CisternTrackingSubmitInfo cisternActivity { get; set; }
}
