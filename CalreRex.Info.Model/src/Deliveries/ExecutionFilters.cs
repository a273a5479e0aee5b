using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Request filter for the execution report: a year as a string and a list of harvester codes under
/// the key "tiers".
/// </summary>
public class ExecutionFilters
{
  #region Constructor
  public ExecutionFilters()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the year.
  /// </summary>
  [JsonPropertyName("annee")]
  public string Year { get; set; }

  /// <summary>
  /// Collects the harvesters.
  /// </summary>
  [JsonPropertyName("tiers")]
  public IList<string> Harvesters { get; set; }
  #endregion
}
