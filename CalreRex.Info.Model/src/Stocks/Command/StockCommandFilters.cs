using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>Contient les filtres utilisables pour rechercher des commandes de stock.</summary>
  public class StockCommandFilters
  {
    /// <summary>Obtient ou définit les sociétés associées à la commande.</summary>
    [JsonPropertyName("societes")]
    public IList<string> Companies { get; set; }

    /// <summary>Obtient ou définit les modèles associés à la commande.</summary>
    [JsonPropertyName("modeles")]
    public IList<string> Models { get; set; }

    /// <summary>Obtient ou définit les tiers associés à la commande.</summary>
    [JsonPropertyName("tiers")]
    public IList<string> Thirds { get; set; }
  }
}
