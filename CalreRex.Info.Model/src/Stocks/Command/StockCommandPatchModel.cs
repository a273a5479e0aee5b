using System.Text.Json.Serialization;
using SystemTextJsonPatch;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>
  /// Représente un modèle de patch pour apporter des modifications à une commande de stock existante.
  /// </summary>
  public class StockCommandPatchModel
  {
    /// <summary>Obtient ou définit le document patch pour mettre à jour la commande de stock.</summary>
    [JsonPropertyName("patch")]
    public JsonPatchDocument<StockCommandInfo> Patch { get; set; }

    /// <summary>Obtient ou définit les options pour le patch de la commande de stock.</summary>
    [JsonPropertyName("options")]
    public StockCommandSubmitOptions Options { get; set; }
  }
}
