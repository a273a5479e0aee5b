using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation FindContratsLivreurModel.
    /// </summary>
    public class FindContratsLivreurModel
    {
        /// <summary>
        /// Gets or sets the BaseContracts.
        /// </summary>
        [JsonPropertyName("contratsBase")]
        public IList<BaseContractInfo> BaseContracts { get; set; }
        /// <summary>
        /// Gets or sets the Options.
        /// </summary>
        [JsonPropertyName("options")]
        public ContractOptions Options { get; set; }
    }
}
