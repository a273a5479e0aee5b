/*
 * One travel request that pairs a source point with a destination point.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern
{
    public class TravelRequestInfo
    {
        [JsonPropertyName("source")]
        public TravelPointInfo Source { get; set; }

        [JsonPropertyName("destination")]
        public TravelPointInfo Destination { get; set; }
    }
}
