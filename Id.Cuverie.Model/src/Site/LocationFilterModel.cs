/*
 * Envelope that places a LocationFilter under the JSON key "filter".
 */
namespace Id.Cuverie.Model.Site
{
    using System.Text.Json.Serialization;

    public class LocationFilterModel
    {
        [JsonPropertyName("filter")]
        public LocationFilter Filter { get; set; }
    }
}
