using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest
{
    /// <summary>
    /// Pallet quality info
    /// </summary>
    public class WeighingPaletteQualityInfo
    {
        /// <summary>
        /// Criterion
        /// </summary>
        [JsonPropertyName("critere")]
        public string Criterion { get; set; }


        /// <summary>
        /// Value
        /// </summary>
        [JsonPropertyName("valeur")]
        public string Value { get; set; }
    }
}
