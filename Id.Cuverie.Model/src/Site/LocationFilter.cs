/*
 * Location query criteria. A null Actif means the JSON gave no value, which differs from an
 * explicit false.
 */
namespace Id.Cuverie.Model.Site
{
    using System.Text.Json.Serialization;

    public class LocationFilter
    {
        [JsonPropertyName("actif")]
        public bool? Actif { get; set; }

        [JsonPropertyName("site")]
        public string Site { get; set; }
    }
}
