using System;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest
{
    /// <summary>
    /// Weighing bill trace
    /// </summary>
    public class WeighingBillTraceInfo
    {
        /// <summary>
        /// User
        /// </summary>
        [JsonPropertyName("utilisateur")]
        public string User { get; set; }


        /// <summary>
        /// Trace date/time
        /// </summary>
        [JsonPropertyName("dateHeure")]
        public DateTime TraceDateTime { get; set; }


        /// <summary>
        /// Observations
        /// </summary>
        [JsonPropertyName("observations")]
        public string Observations { get; set; }
    }
}
