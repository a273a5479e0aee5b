using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Class to parse town's identifier.
/// </summary>
public class TownIdentifier : BaseIdentifier
{
  #region Constructor
  /// <summary>
  /// Town identifier carrying the INSEE commune number as a string, so leading zeros are kept.
  /// </summary>
  public TownIdentifier()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the INSEE number.
  /// </summary>
  [JsonPropertyName("numInsee")]
  public string InseeNumber { get; set; }
  #endregion
}
