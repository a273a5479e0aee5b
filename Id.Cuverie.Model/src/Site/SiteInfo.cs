/*
 * Minimal site reference holding only the code and label from JSON.
 */
namespace Id.Cuverie.Model.Site
{
    using System.Text.Json.Serialization;

    public class SiteInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        public string Libelle { get; set; }
    }
}
