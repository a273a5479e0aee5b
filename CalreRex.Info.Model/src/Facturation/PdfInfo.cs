using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation PdfInfo.
    /// </summary>
    public class PdfInfo
    {
        /// <summary>
        /// Gets or sets the NumEnr.
        /// </summary>
        [JsonPropertyName("NumEnr")]
        public long NumEnr { get; set; }
        /// <summary>
        /// Gets or sets the Year.
        /// </summary>
        [JsonPropertyName("Annee")]
        public string Year { get; set; }
        /// <summary>
        /// Gets or sets the Company.
        /// </summary>
        [JsonPropertyName("Societe")]
        public string Company { get; set; }
        /// <summary>
        /// Gets or sets the Third.
        /// </summary>
        [JsonPropertyName("Tiers")]
        public string Third { get; set; }
        /// <summary>
        /// Gets or sets the ContractNumber.
        /// </summary>
        [JsonPropertyName("NumCt")]
        public string ContractNumber { get; set; }
        /// <summary>
        /// Gets or sets the ContractIndex.
        /// </summary>
        [JsonPropertyName("IndCt")]
        public string ContractIndex { get; set; }
        /// <summary>
        /// Gets or sets the Pdf.
        /// </summary>
        [JsonPropertyName("Pdf")]
        public string Pdf { get; set; }
    }
}
