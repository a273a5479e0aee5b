using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Class to parse harvester's identifier.
/// </summary>
public class HarvesterIdentifier : BaseIdentifier
{
  #region Constructor
  /// <summary>
  /// Reference number is carried beside the shared identifier code.
  /// </summary>
  public HarvesterIdentifier()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the reference number.
  /// </summary>
  [JsonPropertyName("numReference")]
  public string ReferenceNumber { get; set; }
  #endregion
}
