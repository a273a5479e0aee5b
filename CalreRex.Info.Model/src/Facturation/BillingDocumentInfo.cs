using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Represents a billing document (BillingDocument)
    /// </summary>
    public class BillingDocumentInfo : AbstractBillingDocumentInfo
    {
        /// <summary>
        /// Gets or sets a flag indicating whether or not the PDF file is saved
        /// </summary>
        [JsonPropertyName("avecPdf")]
        public bool WithPdf { get; set; }

        /// <summary>
        /// Gets or sets the PDF checksum
        /// </summary>
        [JsonPropertyName("checksumPdf")]
        public string ChecksumPdf { get; set; }

        /// <summary>
        /// Gets or sets the document rows
        /// </summary>
        [JsonPropertyName("lignes")]
        public IList<BillingDetailInfo> Details { get; set; }

        /// <summary>
        /// Gest or set the document timelines
        /// </summary>
        [JsonPropertyName("echeances")]
        public IList<BillingDocumentTimelineInfo> Timelines { get; set; }
    }
}
