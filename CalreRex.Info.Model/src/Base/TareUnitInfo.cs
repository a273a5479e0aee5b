using Id.Common.Serialization;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Base
{
    /// <summary>
    /// Info object class for tare units
    /// </summary>
    public class TareUnitInfo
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
        /// Object's type
        /// </summary>
        [JsonPropertyName("type")]
        public string Type { get; set; }

        /// <summary>
        /// Weight
        /// </summary>
        [JsonPropertyName("poids")]
        public double Weight { get; set; }

        /// <summary>
        /// Default count of units
        /// </summary>
        [JsonPropertyName("nombreDefaut")]
        public ushort DefaultCount { get; set; }

        /// <summary>
        /// Active flag
        /// </summary>
        [JsonPropertyName("actif")]
        public bool ActiveData { get; set; }

        /// <summary>
        /// Object order
        /// </summary>
        [JsonPropertyName("ordre")]
        public uint Order { get; set; }

        /// <summary>
        /// Trace for creation of the element in database
        /// </summary>
        [JsonReadOnly]
        [JsonPropertyName("traceCreation")]
        public string CreationTrace { get; set; }

        /// <summary>
        /// Trace for the last modification of the element in database
        /// </summary>
        [JsonReadOnly]
        [JsonPropertyName("traceModification")]
        public string ModificationTrace { get; set; }
    }
}
