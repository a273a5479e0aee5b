/*
 * Filters tracking records by cistern code and by start and end dates, all kept as unparsed
 * strings.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern
{
    public class CisternTrackingFilterInfo
    {
        [JsonPropertyName("codeCiterne")]
        public string CodeCiterne { get; set; }

        [JsonPropertyName("dateDebut")]
        public string DateDebut { get; set; }

        [JsonPropertyName("dateFin")]
        public string DateFin { get; set; }
    }
}
