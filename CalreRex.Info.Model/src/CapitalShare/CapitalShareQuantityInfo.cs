using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.CapitalShare;

public class CapitalShareQuantityInfo
{
  #region Constructor
  /// <summary>
  /// Pair of input and output amounts in decimal, used for every real and planned figure of a
  /// capital share state.
  /// </summary>
  public CapitalShareQuantityInfo()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the input quantity.
  /// </summary>
  [JsonPropertyName("entree")]
  public decimal Input { get; set; }

  /// <summary>
  /// Collects the output quantity.
  /// </summary>
  [JsonPropertyName("sortie")]
  public decimal Output { get; set; }
  #endregion
}
