using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Modèle de recherche des états de stock des livreurs.
    /// </summary>
    public class FindStocksModel
    {
        [JsonPropertyName("filtres")]
        public HarvesterStockFilter Filters { get; set; }

        [JsonPropertyName("options")]
        public HarvesterStockOptions Options { get; set; }
    }
}
