using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.CapitalShare;

public class FindCapitalStateModel
{
  #region Constructor
  /// <summary>
  /// Search body combining the filters with an ordering; either part may be null when omitted.
  /// </summary>
  public FindCapitalStateModel()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the filters.
  /// </summary>
  [JsonPropertyName("filtres")]
  public CapitalStateFiltersInfo Filters { get; set; }

  /// <summary>
  /// Collects the order.
  /// </summary>
  [JsonPropertyName("ordre")]
  public CapitalStateOrderInfo Order { get; set; }
  #endregion
}
