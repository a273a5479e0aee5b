using CalreRex.Info.Model.Base;
using Id.Common.Serialization;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Commitments;

/// <summary>
/// Business object to manage commitment rules.
/// </summary>
public class CommitmentRuleInfo
{
  #region Constructor
  /// <summary>
  /// Commitment rule with its details. The creation and modification traces are marked
  /// JsonReadOnly, so they are meant to be sent out but not taken from request bodies. Order is
  /// unsigned, so negative values fail deserialization. Details stay null when the key is absent.
  /// </summary>
  public CommitmentRuleInfo() :
    base()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the code of the commitment rule.
  /// </summary>
  [JsonPropertyName("code")]
  public string Code { get; set; }

  /// <summary>
  /// Collects the label of the commitment rule.
  /// </summary>
  [JsonPropertyName("libelle")]
  public string Label { get; set; }

  /// <summary>
  /// Collects the short label of the commitment rule.
  /// </summary>
  [JsonPropertyName("libelleReduit")]
  public string ShortLabel { get; set; }

  /// <summary>
  /// Collects the flag indicating if the commitment rule is active.
  /// </summary>
  [JsonPropertyName("actif")]
  public bool ActiveData { get; set; }

  /// <summary>
  /// Collects the code of the center.
  /// </summary>
  [JsonPropertyName("codeCentre")]
  public string CenterCode { get; set; }

  /// <summary>
  /// Collects the order.
  /// </summary>
  [JsonPropertyName("ordre")]
  public uint Order { get; set; }

  /// <summary>
  /// Collects the code of the billing company.
  /// </summary>
  [JsonPropertyName("societeFacturation")]
  public string BillingCompany { get; set; }

  /// <summary>
  /// Collects the details of the commitment rule.
  /// </summary>
  [JsonPropertyName("detailsReglesEngagement")]
  public IList<CommitmentRuleDetailsInfo> CommitmentRuleDetails { get; set; }
  #endregion

  #region Properties (technical)
  /// <summary>
  /// Collects the creation trace.
  /// </summary>
  [JsonReadOnly]
  [JsonPropertyName("traceCreation")]
  public string CreationTrace { get; set; }

  /// <summary>
  /// Collects the modification trace.
  /// </summary>
  [JsonReadOnly]
  [JsonPropertyName("traceModification")]
  public string ModificationTrace { get; set; }
  #endregion
}
