/*
 * Describes one press center edition result: its date range and third as strings, with the
 * document's hash and identifier; dates are text here though the filter sends DateTime values.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Laboratory.Editions
{
    public class PressCenterEditionInfo
    {
        [JsonPropertyName("dateDebut")]
        public string? StartDate { get; set; }

        [JsonPropertyName("dateFin")]
        public string? EndDate { get; set; }

        [JsonPropertyName("tiers")]
        public string? Third { get; set; }

        [JsonPropertyName("hashDocument")]
        public string? DocumentHash { get; set; }

        [JsonPropertyName("identifiantDocument")]
        public string? DocumentId { get; set; }
    }
}
