using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation InvoicesFilter.
    /// </summary>
    public class InvoicesFilter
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
        /// Gets or sets the InvoicedThirds.
        /// </summary>
        [JsonPropertyName("TiersFactures")]
        public IList<string> InvoicedThirds { get; set; }
        /// <summary>
        /// Gets or sets the Models.
        /// </summary>
        [JsonPropertyName("Modeles")]
        public IList<string> Models { get; set; }
        /// <summary>
        /// Gets or sets the ThirdTypes.
        /// </summary>
        [JsonPropertyName("TypeTiers")]
        public IList<string> ThirdTypes { get; set; }
    }
}
