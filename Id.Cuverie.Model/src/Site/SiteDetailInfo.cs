/*
 * Site data embedded in ShippingPlanInfo: code, label, third-party code, postal code and town.
 */
namespace Id.Cuverie.Model.Site
{
    using System.Text.Json.Serialization;

    public class SiteDetailInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        public string Libelle { get; set; }

        [JsonPropertyName("codeTiers")]
        public string CodeTiers { get; set; }

        [JsonPropertyName("codePostal")]
        public string CodePostal { get; set; }

        [JsonPropertyName("ville")]
        public string Ville { get; set; }
    }
}
