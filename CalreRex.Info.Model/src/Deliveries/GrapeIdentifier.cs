using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Class to parse grape's identifier.
/// </summary>
public class GrapeIdentifier : BaseIdentifier
{
  #region Constructor
  /// <summary>
  /// Adds the grape's external number and colour to the shared identifier fields, both as free
  /// strings.
  /// </summary>
  public GrapeIdentifier()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the onivins number.
  /// </summary>
  [JsonPropertyName("numOnivins")]
  public string OnivinsNumber { get; set; }

  /// <summary>
  /// Collects the color.
  /// </summary>
  [JsonPropertyName("couleur")]
  public string Color { get; set; }
  #endregion
}
