/*
 * Wraps a ClassicCompositionFilter under the JSON key "filter".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Composition
{
    public class ClassicCompositionFilterModel
    {
        [JsonPropertyName("filter")]
        public ClassicCompositionFilter filter { get; set; }
    }
}
