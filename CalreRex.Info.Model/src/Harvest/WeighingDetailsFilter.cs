using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest
{
    /// <summary>
    /// Weighing details filter
    /// </summary>
    public class WeighingDetailsFilter : WeighingFilter
    {
        /// <summary>
        /// Bill (document) number
        /// </summary>
        [JsonPropertyName("numeroBon")]
        public string BillNumber { get; set; }


        /// <summary>
        /// Batch number
        /// </summary>
        [JsonPropertyName("numeroLot")]
        public string BatchNumber { get; set; }


        /// <summary>
        /// Marc number
        /// </summary>
        [JsonPropertyName("numeroMarc")]
        public string MarcNumber { get; set; }
    }
}
