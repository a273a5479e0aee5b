/*
 * One abacus row that pairs an integer height with an integer volume.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern
{
    public class CisternCompartmentAbacusInfo
    {
        [JsonPropertyName("hauteur")]
        public int Hauteur { get; set; }

        [JsonPropertyName("volume")]
        public int Volume { get; set; }
    }
}
