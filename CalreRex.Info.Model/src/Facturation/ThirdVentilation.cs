using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation ThirdVentilation.
    /// </summary>
    public class ThirdVentilation
    {
        /// <summary>
        /// Gets or sets the Third.
        /// </summary>
        [JsonPropertyName("tiers")]
        public string Third { get; set; }
        /// <summary>
        /// Gets or sets the PaymentChoice.
        /// </summary>
        [JsonPropertyName("modeReglement")]
        public string PaymentChoice { get; set; }
        /// <summary>
        /// Gets or sets the AccountNumber.
        /// </summary>
        [JsonPropertyName("numeroCompte")]
        public int AccountNumber { get; set; }
        /// <summary>
        /// Gets or sets the Percentage.
        /// </summary>
        [JsonPropertyName("pourcentage")]
        public double Percentage { get; set; }
    }
}
