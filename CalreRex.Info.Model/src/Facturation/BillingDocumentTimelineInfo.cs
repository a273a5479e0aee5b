using System;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Represents a document timeline
    /// </summary>
    public class BillingDocumentTimelineInfo
    {
        /// <summary>
        /// Gets or sets the document identifier
        /// </summary>
        [JsonPropertyName("identifiantDoc")]
        public string DocumentIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the date
        /// </summary>
        [JsonPropertyName("date")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets the balance of taxes amounts excluding taxes subject (DfaLiable)
        /// </summary>
        [JsonPropertyName("montantHtAssujetti")]
        public double DutyFreeAmount_Liable { get; set; }

        /// <summary>
        /// Gets or sets the balance of taxes amounts excluding taxes suspended (DfaSuspended)
        /// </summary>
        [JsonPropertyName("montantHtSuspension")]
        public double DutyFreeAmount_Suspended { get; set; }

        /// <summary>
        /// Gets or sets the balance of taxes amounts excluding taxes with refund (DfaNonLiableRefund)
        /// </summary>
        [JsonPropertyName("montantHtNonAssujettiRf")]
        public double DutyFreeAmount_NonLiableRefund { get; set; }

        /// <summary>
        /// Gets or sets the balance of taxes amounts excluding taxes with no refund (DfaNonLiableNonRefund)
        /// </summary>
        [JsonPropertyName("montantHtNonAssujettiNonRf")]
        public double DutyFreeAmount_NonLiableNonRefund { get; set; }

        /// <summary>
        /// Gets or sets the balance of VAT amounts
        /// </summary>
        [JsonPropertyName("montantTva")]
        public double VatAmount { get; set; }

        /// <summary>
        /// Gets or sets the balance of the deducted amounts
        /// </summary>
        [JsonPropertyName("montantCotisations")]
        public double DeductionAmount { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating if this is an advance payment
        /// </summary>
        [JsonPropertyName("acompte")]
        public bool AdvancePayment { get; set; }

        /// <summary>
        /// Gets or sets the label
        /// </summary>
        [JsonPropertyName("libelle")]
        public string Label { get; set; }
    }
}
