using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Options de l'état de stock : ruptures, unité, tri et lignes à zéro.
    /// </summary>
    public class HarvesterStockOptions
    {
        [JsonPropertyName("ruptures")]
        public StockStateBreak Breaks { get; set; }

        [JsonPropertyName("typeUnite")]
        public StockUnitType UnitType { get; set; }

        [JsonPropertyName("tri")]
        public StockOrder Order { get; set; }

        [JsonPropertyName("avecStockNul")]
        public bool WithZeroStock { get; set; }
    }
}
