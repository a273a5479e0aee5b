using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Request filter for the delivery stock report; the list properties stay null until the JSON body
/// sets them, so readers must treat null and empty the same only if they check both.
/// </summary>
public class DeliveryStockFilters
{
  #region Constructor
  public DeliveryStockFilters()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the filter on harvesters.
  /// </summary>
  [JsonPropertyName("livreurs")]
  public IList<string> Harvesters { get; set; }

  /// <summary>
  /// Collects the filter on locations.
  /// </summary>
  [JsonPropertyName("lieux")]
  public IList<string> Locations { get; set; }

  /// <summary>
  /// Collects the filter on excluded locations.
  /// </summary>
  [JsonPropertyName("lieuxExclus")]
  public IList<string> ExcludedLocations { get; set; }

  /// <summary>
  /// Indicates to include the entries for the deliveries at 0 stock.
  /// </summary>
  [JsonPropertyName("stockNul")]
  public bool With0Stock { get; set; } = false;
  #endregion
}
