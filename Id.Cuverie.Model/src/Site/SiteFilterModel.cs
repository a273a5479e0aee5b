/*
 * Envelope that places a shared GenericFilterInfo under the JSON key "filter".
 */
namespace Id.Cuverie.Model.Site
{
    using System.Text.Json.Serialization;

    public class SiteFilterModel
    {
        [JsonPropertyName("filter")]
        public Common.GenericFilterInfo Filter { get; set; }
    }
}
