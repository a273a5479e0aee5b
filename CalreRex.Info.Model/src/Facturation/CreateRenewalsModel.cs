using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Model Facturation CreateRenewalsModel.
    /// </summary>
    public class CreateRenewalsModel
    {
        /// <summary>
        /// Gets or sets the Renewals.
        /// </summary>
        [JsonPropertyName("reprises")]
        public IList<TimelineRenewalInfo> Renewals { get; set; }
    }
}
