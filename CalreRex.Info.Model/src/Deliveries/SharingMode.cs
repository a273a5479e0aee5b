using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// How a surface is shared between parties. PropertyType is required in effect because its default
/// enum member is used when absent, while SharingType is nullable. Share is given as integer
/// dividend and divider, or as an integer percentage, e.g. 1 and 3 for a third; nothing here checks
/// the divider against zero.
/// </summary>
public class SharingMode : BaseIdentifier
{
  #region Constructor
  public SharingMode()
  {
    // Do nothing.
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the type of land.
  /// </summary>
  [JsonPropertyName("faireValoir")]
  public PropertyType PropertyType { get; set; }

  /// <summary>
  /// Collects the type of sharing.
  /// </summary>
  [JsonPropertyName("typePartage")]
  public SharingType? SharingType { get; set; }

  /// <summary>
  /// Collects the sharing's dividend.
  /// </summary>
  [JsonPropertyName("dividende")]
  public int Dividend { get; set; }

  /// <summary>
  /// Collects the sharing's divider.
  /// </summary>
  [JsonPropertyName("diviseur")]
  public int Divider { get; set; }

  /// <summary>
  /// Collects the sharing's percentage.
  /// </summary>
  [JsonPropertyName("pourcentage")]
  public int Percentage { get; set; }
  #endregion
}
