/*
 * Driver record with a code, a label and a transporteur string.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Driver
{
    public class DriverInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        public string Libelle { get; set; }

        [JsonPropertyName("transporteur")]
        public string Transporteur { get; set; }
    }
}
