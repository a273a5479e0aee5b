using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation FindThirdInvoicesModel.
    /// </summary>
    public class FindThirdInvoicesModel
    {
        /// <summary>
        /// Gets or sets the Filter.
        /// </summary>
        [JsonPropertyName("filter")]
        public InvoicesFilter Filter { get; set; }
        /// <summary>
        /// Gets or sets the Options.
        /// </summary>
        [JsonPropertyName("options")]
        public InvoicesOption Options { get; set; }
    }
}
