using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model PriceAnnex PriceAnnexArticleInfo.
    /// </summary>
    public class PriceAnnexArticleInfo
    {
        /// <summary>
        /// Gets or sets the Article.
        /// </summary>
        [JsonPropertyName("article")]
        public string Article { get; set; }
        /// <summary>
        /// Gets or sets the EditTotals.
        /// </summary>
        [JsonPropertyName("editerTotaux")]
        public bool EditTotals { get; set; }
        /// <summary>
        /// Gets or sets the Order.
        /// </summary>
        [JsonPropertyName("ordre")]
        public short Order { get; set; }
    }
}
