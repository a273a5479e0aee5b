using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Execution report for a harvester, holding totals, corrected surface, detail rows and total rows;
/// all members are virtual so a subclass may override them. The two lists stay null when absent.
/// </summary>
public class ExecutionInfo
{
  #region Constructor
  public ExecutionInfo()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the total surface.
  /// </summary>
  [JsonPropertyName("TotalSurface")]
  public virtual double TotalSurface { get; set; }

  /// <summary>
  /// Collects the total kilos.
  /// </summary>
  [JsonPropertyName("TotalKilos")]
  public virtual double TotalKilos { get; set; }

  /// <summary>
  /// Collects the area.
  /// </summary>
  [JsonPropertyName("SurfaceCorrigee")]
  public virtual double Area { get; set; }

  /// <summary>
  /// Collects the harvester.
  /// </summary>
  [JsonPropertyName("Tiers")]
  public virtual string Harvester { get; set; }

  /// <summary>
  /// Collects the details.
  /// </summary>
  [JsonPropertyName("DetailRealise")]
  public virtual IList<ExecutionDetailsInfo> Details { get; set; }

  /// <summary>
  /// Collects the total.
  /// </summary>
  [JsonPropertyName("TotalRealise")]
  public virtual IList<ExecutionTotalInfo> Total { get; set; }
  #endregion
}
