using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Connection;

/// <summary>
/// Model to parse signin request internally.
/// </summary>
public class InternalSigninModel
{
  #region Constructor
  /// <summary>
  /// Internal sign-in by user name, a signature and an instant given as a long; this type holds no
  /// check that the signature matches the user and instant.
  /// </summary>
  public InternalSigninModel() :
    base()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the user name.
  /// </summary>
  [JsonPropertyName("user")]
  public string UserName { get; set; }

  /// <summary>
  /// Collects the signature.
  /// </summary>
  [JsonPropertyName("signature")]
  public string Signature { get; set; }

  /// <summary>
  /// Collects the instant.
  /// </summary>
  [JsonPropertyName("instant")]
  public long Instant { get; set; }
  #endregion
}
