/*
 * Bundles an activity, a separate key and a password, and the lowercase property names match their
 * JSON keys.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternActivityModel
{
    [JsonPropertyName("cisternActivity")]
    public CisternActivityInfo cisternActivity { get; set; }

    [JsonPropertyName("key")]
    public CisternActivityKeyInfo key { get; set; }

    [JsonPropertyName("password")]
    public string password { get; set; }
}
