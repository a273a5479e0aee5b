/*
 * Flat header of a shipping plan that repeats the period and code fields of ShippingPlanInfo. Here
 * the site is a bare code string, and there is no path list.
 */
namespace Id.Cuverie.Model.ShippingPlan
{
    using System.Text.Json.Serialization;

    public class ShippingPlanEntInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("dateDebut")]
        public string DateDebut { get; set; }

        [JsonPropertyName("dateFin")]
        public string DateFin { get; set; }

        [JsonPropertyName("heureDebut")]
        public string HeureDebut { get; set; }

        [JsonPropertyName("heureFin")]
        public string HeureFin { get; set; }

        [JsonPropertyName("codeCiterne")]
        public string CodeCiterne { get; set; }

        [JsonPropertyName("codeChauffeur")]
        public string CodeChauffeur { get; set; }

        [JsonPropertyName("codeSite")]
        public string CodeSite { get; set; }

        /// <summary>
        /// The C# name NumeroTour differs from the JSON key "numTour", and JSON must use the short
        /// key.
        /// </summary>
        [JsonPropertyName("numTour")]
        public string NumeroTour { get; set; }
    }
}
