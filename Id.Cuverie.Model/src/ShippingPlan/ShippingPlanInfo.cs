/*
 * Full view of a shipping plan: its period, its codes, the site as a nested SiteDetailInfo and its
 * list of ShippingPathInfo entries.
 */
namespace Id.Cuverie.Model.ShippingPlan
{
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class ShippingPlanInfo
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

        /// <summary>
        /// The site is a nested object here, rather than the bare codeSite string used by
        /// ShippingPlanEntInfo.
        /// </summary>
        [JsonPropertyName("site")]
        public Site.SiteDetailInfo Site { get; set; }

        /// <summary>
        /// Trajets has no initializer, so it is null when the key is missing and must be checked
        /// before iterating.
        /// </summary>
        [JsonPropertyName("trajets")]
        public IList<ShippingPathInfo> Trajets { get; set; }
    }
}
