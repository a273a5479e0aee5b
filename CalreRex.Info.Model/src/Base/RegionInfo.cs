using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Base
{
    /// <summary>
    /// Info object class for regions
    /// </summary>
    public class RegionInfo
    {
        /// <summary>
        /// Object code. Should be unique.
        /// </summary>
        [JsonPropertyName("code")]
        public string Code { get; set; }

        /// <summary>
        /// Object label
        /// </summary>
        [JsonPropertyName("libelle")]
        public string Label { get; set; }

        /// <summary>
        /// Object short label
        /// </summary>
        [JsonPropertyName("libelleReduit")]
        public string ShortLabel { get; set; }

        /// <summary>
        /// Active flag
        /// </summary>
        [JsonPropertyName("actif")]
        public bool ActiveData { get; set; }

        /// <summary>
        /// Object order
        /// </summary>
        [JsonPropertyName("ordre")]
        public long Order { get; set; }

        /// <summary>
        /// Trace for creation of the element in database
        /// </summary>
        [JsonPropertyName("traceCreation")]
        public string CreationTrace { get; set; }

        /// <summary>
        /// Trace for the last modification of the element in database
        /// </summary>
        [JsonPropertyName("traceModification")]
        public string ModificationTrace { get; set; }
    }
}
