using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Commitments;

public class CommitmentRuleDetailsInfo
{
  #region Constructor
  /// <summary>
  /// One share of a commitment rule per year and billing company, with a double percentage and a
  /// flag telling whether this recipient takes the rounding. The JSON key "destinatireArrondi" is
  /// spelt as clients send it and must not be corrected.
  /// </summary>
  public CommitmentRuleDetailsInfo() :
    base()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the code of the commitment rule details.
  /// </summary>
  [JsonPropertyName("code")]
  public string Code { get; set; }

  /// <summary>
  /// Collects the year of the commitment rule details.
  /// </summary>
  [JsonPropertyName("annee")]
  public string Year { get; set; }

  /// <summary>
  /// Collects the recipient of the commitment rule details.
  /// </summary>
  [JsonPropertyName("societeFacturation")]
  public string Recipient { get; set; }

  /// <summary>
  /// Collects the percentage of the commitment rule details.
  /// </summary>
  [JsonPropertyName("pourcentage")]
  public double Percentage { get; set; }

  /// <summary>
  /// Collects the flag indicating if the recipient of the commitment rule details is rounded.
  /// </summary>
  [JsonPropertyName("destinatireArrondi")]
  public bool RecipientRounded { get; set; }
  #endregion
}
