using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// One detail row of the execution report; quantities come as both a calculated and an executed
/// value. Labels and codes for the same concept are kept as separate fields, e.g. "Cepage" feeds
/// GrapeVarietyLabel while "CodeCepage" feeds GrapeVariety, so the property name alone does not
/// tell which is the code. Area maps to the corrected surface ("SurfaceCorrigee"), not a raw one.
/// Keys are capitalised French like the other report rows.
/// </summary>
public class ExecutionDetailsInfo
{
  #region Constructor
  public ExecutionDetailsInfo()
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
  /// Collects the center.
  /// </summary>
  [JsonPropertyName("Centre")]
  public string Center { get; set; }

  /// <summary>
  /// Collects the product.
  /// </summary>
  [JsonPropertyName("Article")]
  public string Article { get; set; }

  /// <summary>
  /// Collects the ranking.
  /// </summary>
  [JsonPropertyName("Classement")]
  public string Ranking { get; set; }

  /// <summary>
  /// Collects the grape variety.
  /// </summary>
  [JsonPropertyName("Cepage")]
  public string GrapeVarietyLabel { get; set; }

  /// <summary>
  /// Collects the town.
  /// </summary>
  [JsonPropertyName("Commune")]
  public string TownLabel { get; set; }

  /// <summary>
  /// Collects the region.
  /// </summary>
  [JsonPropertyName("Region")]
  public string RegionLabel { get; set; }

  /// <summary>
  /// Collects the payment company.
  /// </summary>
  [JsonPropertyName("SocieteFacturation")]
  public string PaymentCompany { get; set; }

  /// <summary>
  /// Collects the contract number.
  /// </summary>
  [JsonPropertyName("NumeroContrat")]
  public string ContractNumber { get; set; }

  /// <summary>
  /// Collects the contract index.
  /// </summary>
  [JsonPropertyName("IndiceContrat")]
  public string ContractIndex { get; set; }

  /// <summary>
  /// Collects the type.
  /// </summary>
  [JsonPropertyName("Type")]
  public string Type { get; set; }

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
  /// Collects the grape variety.
  /// </summary>
  [JsonPropertyName("CodeCepage")]
  public string GrapeVariety { get; set; }

  /// <summary>
  /// Collects the town.
  /// </summary>
  [JsonPropertyName("CodeCommune")]
  public string Town { get; set; }

  /// <summary>
  /// Collects the region.
  /// </summary>
  [JsonPropertyName("CodeRegion")]
  public string Region { get; set; }

  /// <summary>
  /// Collects the executed quantity.
  /// </summary>
  [JsonPropertyName("QuantiteRealise")]
  public double ExecutedQuantity { get; set; }

  /// <summary>
  /// Collects the corrected area.
  /// </summary>
  [JsonPropertyName("SurfaceCorrigee")]
  public double Area { get; set; }
  #endregion
}
