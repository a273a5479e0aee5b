using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model PriceAnnex PriceAnnexRubricInfo.
    /// </summary>
    public class PriceAnnexRubricInfo
    {
        /// <summary>
        /// Gets or sets the Year.
        /// </summary>
        [JsonPropertyName("annee")]
        public string Year { get; set; }
        /// <summary>
        /// Gets or sets the Rubric.
        /// </summary>
        [JsonPropertyName("rubrique")]
        public string Rubric { get; set; }
        /// <summary>
        /// Gets or sets the ReferenceColumn.
        /// </summary>
        [JsonPropertyName("numColReference")]
        public short ReferenceColumn { get; set; }
        /// <summary>
        /// Gets or sets the IsPriceModified.
        /// </summary>
        [JsonPropertyName("modifie")]
        public bool IsPriceModified { get; set; }
        /// <summary>
        /// Gets or sets the Price.
        /// </summary>
        [JsonPropertyName("prix")]
        public double Price { get; set; }
    }
}
