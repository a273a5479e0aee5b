/*
 * Wraps an OenoCompositionFilter under the JSON key "filter".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Composition
{
    public class OenoCompositionFilterModel
    {
        [JsonPropertyName("filter")]
        public OenoCompositionFilter filter { get; set; }
    }
}
