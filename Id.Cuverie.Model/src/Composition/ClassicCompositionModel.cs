/*
 * Pairs a composition filter with an array of criterion strings under "criteria".
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Composition
{
    public class ClassicCompositionModel
    {
        [JsonPropertyName("filter")]
        public ClassicCompositionFilter Filter { get; set; }

        [JsonPropertyName("criteria")]
        public string[] Criteria { get; set; }
    }
}
