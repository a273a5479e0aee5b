/*
 * Result of one travel request: both endpoints, the start and destination coordinates, and the
 * travel time as a double.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern
{
    public class TravelResultInfo
    {
        [JsonPropertyName("source")]
        public TravelPointInfo Source { get; set; }

        [JsonPropertyName("destination")]
        public TravelPointInfo Destination { get; set; }

        [JsonPropertyName("positionX")]
        public double PositionX { get; set; }

        [JsonPropertyName("positionY")]
        public double PositionY { get; set; }

        [JsonPropertyName("destinationX")]
        public double DestinationX { get; set; }

        [JsonPropertyName("destinationY")]
        public double DestinationY { get; set; }

        /// <summary>
        /// Left at 0 when the JSON omits "tempsTrajet", which cannot be told apart from a trip that
        /// really takes zero time.
        /// </summary>
        [JsonPropertyName("tempsTrajet")]
        public double TempsTrajet { get; set; }
    }
}
