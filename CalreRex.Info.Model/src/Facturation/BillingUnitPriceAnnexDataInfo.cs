using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Represents a unit price annex detail
    /// </summary>
    public class BillingUnitPriceAnnexDataInfo
    {
        /// <summary>
        /// Gets or sets the category identifier
        /// </summary>
        [JsonPropertyName("categorie")]
        public string Category { get; set; }

        /// <summary>
        /// Gets or sets the rubric identifier
        /// </summary>
        [JsonPropertyName("rubrique")]
        public string Rubric { get; set; }
        /// <summary>
        /// Gets or sets the additionnal article identitifer, if any
        /// </summary>
        [JsonPropertyName("article")]
        public string Article { get; set; }

        /// <summary>
        /// Gets or sets the timeline
        /// </summary>
        [JsonPropertyName("echeance")]
        public string Timeline { get; set; }

        /// <summary>
        /// Gets or sets the duty free unit price, if any
        /// </summary>
        [JsonPropertyName("prixHT")]
        public double? UnitPrice { get; set; }
    }
}
