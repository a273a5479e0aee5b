/*
 * Event definition with a code, label, type, category, target and order, an integer time, and
 * settings for notifying a cistern's arrival.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern
{
    public class CisternEventInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        public string Libelle { get; set; }

        [JsonPropertyName("type")]
        public string Type { get; set; }

        [JsonPropertyName("categorie")]
        public string Categorie { get; set; }

        [JsonPropertyName("temps")]
        public int Temps { get; set; }

        [JsonPropertyName("cible")]
        public string Cible { get; set; }

        [JsonPropertyName("ordre")]
        public int Ordre { get; set; }

        /// <summary>
        /// This flag and the delay below it are left at false and 0 when the JSON omits them. No
        /// unit is stated for the delay.
        /// </summary>
        [JsonPropertyName("notifArriveeCiterne")]
        public bool NotifArriveeCiterne { get; set; }

        [JsonPropertyName("delaiNotifArriveeCiterne")]
        public int DelaiNotifArriveeCiterne { get; set; }
    }
}
