using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest
{
    /// <summary>
    /// Weighing bill document abstract info
    /// </summary>
    public class WeighingBillDocumentAbstractInfo
    {
        /// <summary>
        /// Year
        /// </summary>
        [JsonPropertyName("annee")]
        public string Year { get; set; }


        /// <summary>
        /// Center
        /// </summary>
        [JsonPropertyName("centre")]
        public string Center { get; set; }


        /// <summary>
        /// Document number
        /// </summary>
        [JsonPropertyName("numero")]
        public string DocNumber { get; set; }


        /// <summary>
        /// Document hash
        /// </summary>
        [JsonPropertyName("hash")]
        public string DocumentHash { get; set; }
    }
}
