using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>Représente un modèle utilisé pour envoyer des commandes de stock.</summary>
  public class StockCommandSubmitModel
  {
    /// <summary>Obtient ou définit la commande de stock à envoyer.</summary>
    [JsonPropertyName("commande")]
    public StockCommandInfo Command { get; set; }

    /// <summary>Obtient ou définit les options pour l'envoi de la commande de stock.</summary>
    [JsonPropertyName("options")]
    public StockCommandSubmitOptions Options { get; set; }
  }
}
