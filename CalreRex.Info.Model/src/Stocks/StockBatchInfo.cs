/*
 * Describes a stock batch as JSON: code, labels, stock nature, harvest year, an active flag, an
 * Order sort key, and creation and modification traces. It holds data only.
 */
using Id.Common.Serialization;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Lot de stock.
    /// </summary>
    public class StockBatchInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        public string Label { get; set; }

        [JsonPropertyName("libelleReduit")]
        public string ShortLabel { get; set; }

        [JsonPropertyName("nature")]
        public StockNature Nature { get; set; }

        /// <summary>
        /// HarvestYear is a string, not a number, so it keeps whatever text the JSON gives.
        /// </summary>
        [JsonPropertyName("anneeRecolte")]
        public string HarvestYear { get; set; }

        [JsonPropertyName("actif")]
        public bool ActiveData { get; set; }

        [JsonPropertyName("ordre")]
        public long Order { get; set; }

        [JsonReadOnly]
        [JsonPropertyName("traceCreation")]
        public string CreationTrace { get; set; }

        [JsonReadOnly]
        [JsonPropertyName("traceModification")]
        public string ModificationTrace { get; set; }
    }
}
