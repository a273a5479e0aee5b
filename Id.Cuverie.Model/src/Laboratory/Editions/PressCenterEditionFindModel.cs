/*
 * Wraps a press center edition filter under the filter key of a find request.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Laboratory.Editions
{
    public class PressCenterEditionFindModel
    {
        [JsonPropertyName("filter")]
        public PressCenterEditionFilter? Filter { get; set; }
    }
}
