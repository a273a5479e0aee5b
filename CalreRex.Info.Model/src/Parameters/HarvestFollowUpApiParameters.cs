/*
 * Carries two JSON settings: a service-account flag and an optional, nullable sector string.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Parameters;

public class HarvestFollowUpApiParameters
{
    [JsonPropertyName("compteService")]
    public bool UseServiceAccount { get; set; }
    
    [JsonPropertyName("secteur")]
    public string? Sector { get; set; }
}
