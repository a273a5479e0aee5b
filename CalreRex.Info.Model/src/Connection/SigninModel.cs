using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Connection;

/// <summary>
/// Model to parse signin request.
/// </summary>
public class SigninModel
{
  #region Constructor
  /// <summary>
  /// Sign-in request carrying the user name and the password in plain text in the JSON body.
  /// </summary>
  public SigninModel() :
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
  /// Collects the password.
  /// </summary>
  [JsonPropertyName("pass")]
  public string Password { get; set; }
  #endregion
}
