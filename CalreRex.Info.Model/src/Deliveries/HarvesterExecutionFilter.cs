using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Execution filter for one harvester view; DetailCenter asks for a breakdown by center and is
/// false when omitted.
/// </summary>
public class HarvesterExecutionFilter : ExecutionFilters
{
  #region Constructor
  public HarvesterExecutionFilter()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the indicator for the center detail.
  /// </summary>
  [JsonPropertyName("detailCentre")]
  public bool DetailCenter { get; set; }
  #endregion
}
