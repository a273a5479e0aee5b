using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>Représente les options pour la récupération des commandes de stock.</summary>
  public class StockCommandOptions
  {
    /// <summary>Obtient ou définit avec ou sans les détails de la commande.</summary>
    [JsonPropertyName("details")]
    public bool WithDetails { get; set; }
  }
}
