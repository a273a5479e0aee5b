using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>Modèle de recherche des commandes.</summary>
  public class FindStockCommandModel
  {
    /// <summary>Les filtres de la recherche.</summary>
    [JsonPropertyName("filtres")]
    public StockCommandFilters Filters { get; set; }

    /// <summary>Les options de la recherche.</summary>
    [JsonPropertyName("options")]
    public StockCommandOptions Options { get; set; }
  }
}
