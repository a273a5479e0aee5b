using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Total row of the execution report per year, harvester, article and ranking; it repeats the
/// calculated and executed quantities of ExecutionDetailsInfo without the location and contract
/// columns, under the same capitalised keys.
/// </summary>
public class ExecutionTotalInfo
{
  #region Constructor
  public ExecutionTotalInfo()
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
  [JsonPropertyName("Tiers")]
  public string Harvester { get; set; }

  /// <summary>
  /// Collects the article.
  /// </summary>
  [JsonPropertyName("Article")]
  public string Article { get; set; }

  /// <summary>
  /// Collects the ranking.
  /// </summary>
  [JsonPropertyName("Classement")]
  public string Ranking { get; set; }

  /// <summary>
  /// Collects the calculated quantity.
  /// </summary>
  [JsonPropertyName("QuantiteCalcule")]
  public double CalculatedQuantity { get; set; }

  /// <summary>
  /// Collects the unit.
  /// </summary>
  [JsonPropertyName("Unite")]
  public string Unit { get; set; }

  /// <summary>
  /// Collects the executed quantity.
  /// </summary>
  [JsonPropertyName("QuantiteRealise")]
  public double ExecutedQuantity { get; set; }
  #endregion
}
