using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation FindContratsLivreurDetailsModel.
    /// </summary>
    public class FindContratsLivreurDetailsModel
    {
        /// <summary>
        /// Gets or sets the HarvesterContracts.
        /// </summary>
        [JsonPropertyName("contratLiv")]
        public IList<HarvesterContractInfo> HarvesterContracts { get; set; }
        /// <summary>
        /// Gets or sets the Options.
        /// </summary>
        [JsonPropertyName("options")]
        public ContractOptions Options { get; set; }
    }
}
