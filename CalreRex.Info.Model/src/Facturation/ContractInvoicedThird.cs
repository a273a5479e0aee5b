using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation ContractInvoicedThird.
    /// </summary>
    public class ContractInvoicedThird
    {
        /// <summary>
        /// Gets or sets the Third.
        /// </summary>
        [JsonPropertyName("tiers")]
        public string Third { get; set; }
        /// <summary>
        /// Gets or sets the Percentage.
        /// </summary>
        [JsonPropertyName("pourcentage")]
        public double Percentage { get; set; }
        /// <summary>
        /// Gets or sets the BillingModel.
        /// </summary>
        [JsonPropertyName("modele")]
        public string BillingModel { get; set; }
        /// <summary>
        /// Gets or sets the BuyPaymentChoice.
        /// </summary>
        [JsonPropertyName("modeReglementAchat")]
        public string BuyPaymentChoice { get; set; }
        /// <summary>
        /// Gets or sets the BuyVatSuspended.
        /// </summary>
        [JsonPropertyName("suspensionTvaAchat")]
        public bool BuyVatSuspended { get; set; }
        /// <summary>
        /// Gets or sets the SellPaymentChoice.
        /// </summary>
        [JsonPropertyName("modeReglementVente")]
        public string SellPaymentChoice { get; set; }
        /// <summary>
        /// Gets or sets the SellVatSuspended.
        /// </summary>
        [JsonPropertyName("suspensionTvaVente")]
        public bool SellVatSuspended { get; set; }
        /// <summary>
        /// Gets or sets the Ventilation.
        /// </summary>
        [JsonPropertyName("ventilation")]
        public IList<ThirdVentilation> Ventilation { get; set; }
    }
}
