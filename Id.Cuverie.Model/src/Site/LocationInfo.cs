/*
 * A location with its label and the site code it refers to. It also has an active flag read from
 * "actif" and an order value kept as a string.
 */
namespace Id.Cuverie.Model.Site
{
    using System.Text.Json.Serialization;

    public class LocationInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        public string Libelle { get; set; }

        [JsonPropertyName("codeSite")]
        public string CodeSite { get; set; }

        [JsonPropertyName("actif")]
        public bool DonneeActive { get; set; }

        [JsonPropertyName("ordre")]
        public string Ordre { get; set; }
    }
}
