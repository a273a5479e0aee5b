using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Represents a unit price annex for a specific billing detail
    /// </summary>
    public class BillingDetailUnitPriceAnnexInfo
    {
        /// <summary>
        /// Gets or sets the annex code
        /// </summary>
        [JsonPropertyName("codeAnnexe")]
        public string Annex { get; set; }

        /// <summary>
        /// Gets or sets the annex data items
        /// </summary>
        [JsonPropertyName("donnees")]
        public IList<BillingUnitPriceAnnexDataInfo> Data { get; set; }
    }
}
