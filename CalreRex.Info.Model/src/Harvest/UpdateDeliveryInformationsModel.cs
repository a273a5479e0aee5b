using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest
{
    /// <summary>
    /// Delivery change model
    /// </summary>
    public class UpdateDeliveryInformationsModel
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
    }
}
