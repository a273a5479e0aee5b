using Id.Common.Serialization;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Base
{
    /// <summary>
    /// Info object class for weighing systems
    /// </summary>
    public class WeighingSystemInfo
    {
        /// <summary>
        /// Weighing system's code. Should be unique.
        /// </summary>
        [JsonPropertyName("code")]
        public string Code { get; set; }

        /// <summary>
        /// Weighing system's label
        /// </summary>
        [JsonPropertyName("libelle")]
        public string Label { get; set; }

        /// <summary>
        /// Weighing system's short label
        /// </summary>
        [JsonPropertyName("libelleReduit")]
        public string ShortLabel { get; set; }

        /// <summary>
        /// Is weighing gross?
        /// </summary>
        [JsonPropertyName("poidsBrut")]
        public bool GrossWeighing { get; set; }

        /// <summary>
        /// Does weighing have a palettes count?
        /// </summary>
        [JsonPropertyName("avecNombrePalettes")]
        public bool WithPalettesCount { get; set; }

        /// <summary>
        /// Palette input mode (MANUELLE, AUTO_NET_PALETTES ou AUTO_POIDS_PALETTES)
        /// </summary>
        [JsonPropertyName("modeSaisiePalette")]
        public string PaletteInputMode { get; set; }

        /// <summary>
        /// Ventilation palette input mode (MANUELLE, AUTO_NET_PALETTES ou AUTO_POIDS_PALETTES)
        /// </summary>
        [JsonPropertyName("modeSaisiePaletteVentil")]
        public string VentilationPaletteInputMode { get; set; }

        /// <summary>
        /// Default number of palettes
        /// </summary>
        [JsonPropertyName("nbPaletesDefaut")]
        public byte DefaultPalettesCount { get; set; }

        /// <summary>
        /// Default number of crates
        /// </summary>
        [JsonPropertyName("nbCaissesDefaut")]
        public ushort DefaultCratesCount { get; set; }

        /// <summary>
        /// Default palette type
        /// </summary>
        [JsonPropertyName("paletteDefaut")]
        public string DefaultPaletteType { get; set; }

        /// <summary>
        /// Default crate type
        /// </summary>
        [JsonPropertyName("caisseDefaut")]
        public string DefaultCrateType { get; set; }

        /// <summary>
        /// Active flag
        /// </summary>
        [JsonPropertyName("actif")]
        public bool ActiveData { get; set; }

        /// <summary>
        /// Order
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
