using Id.Common.Serialization;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Base
{
    /// <summary>
    /// Info object class for grape varieties
    /// </summary>
    public class GrapeVarietyInfo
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
        /// Color
        /// </summary>
        [JsonPropertyName("couleur")]
        public string Color { get; set; }

        /// <summary>
        /// Reference number
        /// </summary>
        [JsonPropertyName("numReferentiel")]
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// Viniteca code
        /// </summary>
        [JsonPropertyName("codeViniteca")]
        public string VinitecaCode { get; set; }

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
