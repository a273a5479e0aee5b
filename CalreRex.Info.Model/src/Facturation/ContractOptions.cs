using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation ContractOptions.
    /// </summary>
    public class ContractOptions
    {
        /// <summary>
        /// Gets or sets the ThirdInvoiced.
        /// </summary>
        [JsonPropertyName("tiersFactures")]
        public bool ThirdInvoiced { get; set; }
    }
}
