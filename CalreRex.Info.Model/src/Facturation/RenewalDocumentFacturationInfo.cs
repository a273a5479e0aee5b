using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation RenewalDocumentFacturationInfo.
    /// </summary>
    public class RenewalDocumentFacturationInfo : AbstractBillingDocumentInfo
    {
        /// <summary>
        /// Gets or sets the Timelines.
        /// </summary>
        [JsonPropertyName("echeances")]
        public IList<TimelineRenewalDetailInfo> Timelines { get; set; }
    }
}
