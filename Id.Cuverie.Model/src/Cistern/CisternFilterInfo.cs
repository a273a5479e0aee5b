/*
 * Two nullable flags, active and fictive, each left null when the JSON omits it.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern
{
    public class CisternFilterInfo
    {
        [JsonPropertyName("actif")]
        public bool? Actif { get; set; }

        [JsonPropertyName("fictif")]
        public bool? Fictif { get; set; }
    }
}
