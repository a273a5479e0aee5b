using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation ContractFilter.
    /// </summary>
    public class ContractFilter
    {
        /// <summary>
        /// Gets or sets the Years.
        /// </summary>
        [JsonPropertyName("Annees")]
        public IList<string> Years { get; set; }
        /// <summary>
        /// Gets or sets the Companies.
        /// </summary>
        [JsonPropertyName("Societes")]
        public IList<string> Companies { get; set; }
        /// <summary>
        /// Gets or sets the Harvesters.
        /// </summary>
        [JsonPropertyName("Livreurs")]
        public IList<string> Harvesters { get; set; }
        /// <summary>
        /// Gets or sets the ContractNumbers.
        /// </summary>
        [JsonPropertyName("NumerosContrat")]
        public IList<string> ContractNumbers { get; set; }
        /// <summary>
        /// Gets or sets the Options.
        /// </summary>
        [JsonPropertyName("Options")]
        public ContractOptions Options { get; set; }
    }
}
