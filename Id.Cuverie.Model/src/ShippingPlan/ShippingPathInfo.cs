/*
 * Describes one entry of ShippingPlanInfo.Trajets: arrival date and time, travel and loading
 * times, the third party and its address.
 */
namespace Id.Cuverie.Model.ShippingPlan
{
    using System.Text.Json.Serialization;

    public class ShippingPathInfo
    {
        /// <summary>
        /// Times and dates are plain strings, so no format is checked when JSON is read and the
        /// value is whatever the sender wrote.
        /// </summary>
        [JsonPropertyName("heureArrivee")]
        public string HeureArrivee { get; set; }

        [JsonPropertyName("dateArrivee")]
        public string DateArrivee { get; set; }

        [JsonPropertyName("codeTiers")]
        public string CodeTiers { get; set; }

        [JsonPropertyName("tiersName")]
        public string TiersName { get; set; }

        [JsonPropertyName("tempsTrajet")]
        public string TempsTrajet { get; set; }

        [JsonPropertyName("tempsChargement")]
        public string TempsChargement { get; set; }

        [JsonPropertyName("codePostal")]
        public string CodePostal { get; set; }

        [JsonPropertyName("ville")]
        public string Ville { get; set; }

        [JsonPropertyName("adresse")]
        public string Adresse { get; set; }
    }
}
