using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.CapitalShare;

public class CapitalStateFiltersInfo
{
  #region Constructor
  /// <summary>
  /// Search filter for capital share states; start and end dates are optional and ValidOnly
  /// defaults to false, so all states are returned unless it is set.
  /// </summary>
  public CapitalStateFiltersInfo()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the company.
  /// </summary>
  [JsonPropertyName("societe")]
  public string Company { get; set; }

  /// <summary>
  /// Collects the type.
  /// </summary>
  [JsonPropertyName("type")]
  public CapitalShareTypeInfo Type { get; set; }

  /// <summary>
  /// Collects the thirds.
  /// </summary>
  [JsonPropertyName("tiers")]
  public IList<string> Thirds { get; set; }

  /// <summary>
  /// Collects the products.
  /// </summary>
  [JsonPropertyName("produits")]
  public IList<string> Products { get; set; }

  /// <summary>
  /// Collects the start date.
  /// </summary>
  [JsonPropertyName("dateDebut")]
  public DateTime? StartDate { get; set; }

  /// <summary>
  /// Collects the end date.
  /// </summary>
  [JsonPropertyName("dateFin")]
  public DateTime? EndDate { get; set; }

  /// <summary>
  /// Collects the valid only.
  /// </summary>
  [JsonPropertyName("valideSeulement")]
  public bool ValidOnly { get; set; }
  #endregion
}
