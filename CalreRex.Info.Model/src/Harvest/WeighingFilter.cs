using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest
{
    /// <summary>
    /// Weighing filter
    /// </summary>
    public class WeighingFilter
    {
        /// <summary>
        /// Year
        /// </summary>
        [JsonPropertyName("annee")]
        public string Year { get; set; }


        /// <summary>
        /// Company
        /// </summary>
        [JsonPropertyName("societe")]
        public string Company { get; set; }


        /// <summary>
        /// Centers
        /// </summary>
        [JsonPropertyName("centres")]
        public IList<string> Centers { get; set; }


        /// <summary>
        /// Harvesters
        /// </summary>
        [JsonPropertyName("livreurs")]
        public IList<string> Harvesters { get; set; }


        /// <summary>
        /// From date
        /// </summary>
        [JsonPropertyName("fromDate")]
        public DateTime? FromDate { get; set; }


        /// <summary>
        /// To date
        /// </summary>
        [JsonPropertyName("toDate")]
        public DateTime? ToDate { get; set; }
    }
}
