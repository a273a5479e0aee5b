using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Common;

/// <summary>
/// Business object to manage client context: contains all informations about the functional context like necessary fields and data validation.
/// </summary>
public class ContextInfo
{
  #region Constructor
  /// <summary>
  /// Functional context sent with client calls: a context value, a year and a company, the last two
  /// kept as strings like the other year fields.
  /// </summary>
  public ContextInfo()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the context.
  /// </summary>
  [JsonPropertyName("contexte")]
  public ApportsContext Context { get; set; }

  /// <summary>
  /// Collects the year.
  /// </summary>
  [JsonPropertyName("annee")]
  public string Year { get; set; }

  /// <summary>
  /// Collects the company.
  /// </summary>
  [JsonPropertyName("societe")]
  public string Company { get; set; }
  #endregion
}
