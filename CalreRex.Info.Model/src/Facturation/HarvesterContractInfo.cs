using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation HarvesterContractInfo.
    /// </summary>
    public class HarvesterContractInfo
    {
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
        /// Gets or sets the ContractNumber.
        /// </summary>
        [JsonPropertyName("NumCtt")]
        public string ContractNumber { get; set; }
        /// <summary>
        /// Gets or sets the ContractIndex.
        /// </summary>
        [JsonPropertyName("IndCtt")]
        public string ContractIndex { get; set; }
        /// <summary>
        /// Gets or sets the Third.
        /// </summary>
        [JsonPropertyName("Tiers")]
        public string Third { get; set; }
    }
}
