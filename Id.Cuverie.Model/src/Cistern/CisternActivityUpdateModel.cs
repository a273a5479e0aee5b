/*
 * Update payload that pairs the new activity with a separate key object under
 * "cisternActivityKey", plus a ForceHours flag and a password.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternActivityUpdateModel
{
    [JsonPropertyName("cisternActivity")]
    public CisternActivityInfo CisternActivity { get; set; }

    [JsonPropertyName("cisternActivityKey")]
    public CisternActivityKeyInfo Key { get; set; }

    [JsonPropertyName("forceHours")]
    public bool ForceHours { get; set; }

    [JsonPropertyName("password")]
    public string Password { get; set; }
}
