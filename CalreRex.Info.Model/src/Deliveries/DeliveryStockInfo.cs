using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// One line of the delivery stock report, read from JSON with capitalised French keys ("Annee",
/// "Livreur") rather than the camel-case keys the request contracts use, so renaming a
/// JsonPropertyName here breaks the mapping of report rows.
/// </summary>
public class DeliveryStockInfo
{
  #region Constructor
  /// <summary>
  /// Quantity is a double, so totals summed from these rows carry floating-point rounding.
  /// </summary>
  public DeliveryStockInfo()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the year.
  /// </summary>
  [JsonPropertyName("Annee")]
  public string Year { get; set; }

  /// <summary>
  /// Collects the harvester.
  /// </summary>
  [JsonPropertyName("Livreur")]
  public string Harvester { get; set; }

  /// <summary>
  /// Collects the article code.
  /// </summary>
  [JsonPropertyName("CodeArticle")]
  public string ArticleCode { get; set; }

  /// <summary>
  /// Collects the article label.
  /// </summary>
  [JsonPropertyName("LibelleArticle")]
  public string ArticleLabel { get; set; }

  /// <summary>
  /// Collects the unit code.
  /// </summary>
  [JsonPropertyName("CodeUnite")]
  public string UnitCode { get; set; }

  /// <summary>
  /// Collects the unit label.
  /// </summary>
  [JsonPropertyName("LibelleUnite")]
  public string UnitLabel { get; set; }

  /// <summary>
  /// Collects the ranking code.
  /// </summary>
  [JsonPropertyName("CodeClassement")]
  public string RankingCode { get; set; }

  /// <summary>
  /// Collects the quantity.
  /// </summary>
  [JsonPropertyName("Quantite")]
  public double Quantity { get; set; }

  /// <summary>
  /// Collects the stock type.
  /// </summary>
  [JsonPropertyName("Type")]
  public StockType Type { get; set; }
  #endregion
}
