using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>Décrit les options qui peuvent être passées sur une commande lors de l'envoi.</summary>
  public class StockCommandSubmitOptions
  {
    /// <summary>Le comportement du traitement des articles en droits.</summary>
    [JsonPropertyName("gestionArticlesDroit")]
    public DutyArticlesBehavior DutyBehavior { get; set; }
  }
}
