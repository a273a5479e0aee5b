/*
 * A third party with its label, a travel time stored as text, a latitude and longitude, and a code
 * read from "codeSolrinex".
 */
namespace Id.Cuverie.Model.Third
{
    using System.Text.Json.Serialization;

    public class ThirdInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        public string Libelle { get; set; }

        [JsonPropertyName("tempsTrajetPressoir")]
        public string TempsTrajetPressoir { get; set; }

        /// <summary>
        /// Latitude and Longitude are non-nullable doubles, so a missing position reads as 0,0,
        /// which is a real point.
        /// </summary>
        [JsonPropertyName("latitude")]
        public double Latitude { get; set; }

        [JsonPropertyName("longitude")]
        public double Longitude { get; set; }

        [JsonPropertyName("codeSolrinex")]
        public string CodeSolrinex { get; set; }
    }
}
