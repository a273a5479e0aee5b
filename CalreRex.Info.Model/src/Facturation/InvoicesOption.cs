using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation InvoicesOption.
    /// </summary>
    public class InvoicesOption
    {
        /// <summary>
        /// Gets or sets the Details.
        /// </summary>
        [JsonPropertyName("Details")]
        public bool Details { get; set; }
        /// <summary>
        /// Gets or sets the Appendices.
        /// </summary>
        [JsonPropertyName("Annexes")]
        public bool Appendices { get; set; }
    }
}
