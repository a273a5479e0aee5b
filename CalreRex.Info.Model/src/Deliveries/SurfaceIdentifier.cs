using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Class to parse surface's identifier.
/// </summary>
public class SurfaceIdentifier
{
  #region Constructor
  /// <summary>
  /// Surface reference by town, grape variety, custom data, sharing mode and sharing third; each
  /// part stays null when absent, and the sharing third uses the harvester identifier shape.
  /// </summary>
  public SurfaceIdentifier()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the town.
  /// </summary>
  [JsonPropertyName("commune")]
  public TownIdentifier Town { get; set; }

  /// <summary>
  /// Collects the grape variety.
  /// </summary>
  [JsonPropertyName("cepage")]
  public GrapeIdentifier GrapeVariety { get; set; }

  /// <summary>
  /// Collects the custom data.
  /// </summary>
  [JsonPropertyName("particularites")]
  public string[] CustomData { get; set; }

  /// <summary>
  /// Collects the sharing mode.
  /// </summary>
  [JsonPropertyName("modeExploitation")]
  public SharingMode SharingMode { get; set; }

  /// <summary>
  /// Collects the sharing third.
  /// </summary>
  [JsonPropertyName("tiersPartage")]
  public HarvesterIdentifier SharingThird { get; set; }
  #endregion
}
