using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Model to implement the exchanged format of deliveries.
/// </summary>
public class ExchangedDeliveryModel
{
  #region Constructor
  /// <summary>
  /// Top-level body for exchanging deliveries: one client identifier applied to the whole list of
  /// submitted deliveries. A missing "apports" key leaves Deliveries null rather than empty.
  /// </summary>
  public ExchangedDeliveryModel()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the client identifier.
  /// </summary>
  [JsonPropertyName("clientId")]
  public ClientIdentifierInfo ClientId { get; set; }

  /// <summary>
  /// Collects the list of submitted deliveries.
  /// </summary>
  [JsonPropertyName("apports")]
  public IList<SubmitedDeliveryInfo> Deliveries { get; set; }
  #endregion
}
