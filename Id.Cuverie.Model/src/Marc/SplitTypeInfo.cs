/*
 * Describes a split type as JSON: code, label, a tank grouping, the GererRevendication,
 * InitialiserFamilleCru and DonneeActive flags, and an order. Ordre is a string, so any ordering
 * on it compares text, where "10" comes before "2".
 */
using System.Text.Json.Serialization;
namespace Id.Cuverie.Model.Marc
{
    public class SplitTypeInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        public string Libelle { get; set; }

        [JsonPropertyName("groupeCiterne")]
        public string RegroupementCiterne { get; set; }

        [JsonPropertyName("gereRevendication")]
        public bool GererRevendication { get; set; }

        [JsonPropertyName("initFamilleCru")]
        public bool InitialiserFamilleCru { get; set; }

        [JsonPropertyName("actif")]
        public bool DonneeActive { get; set; }

        [JsonPropertyName("ordre")]
        public string Ordre { get; set; }
    }
}
