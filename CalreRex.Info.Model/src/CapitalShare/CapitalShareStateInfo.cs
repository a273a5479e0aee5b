using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.CapitalShare;

public class CapitalShareStateInfo
{
  #region Constructor
  /// <summary>
  /// Capital share state per product and third: each measure has an initial decimal value, then a
  /// real and a planned pair of input and output, for amount, quantity, surface and benefit. The
  /// real and planned surface keys are plural while the initial one is singular. Pairs stay null
  /// when absent.
  /// </summary>
  public CapitalShareStateInfo()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the product.
  /// </summary>
  [JsonPropertyName("produit")]
  public string Product { get; set; }

  /// <summary>
  /// Collects the product label.
  /// </summary>
  [JsonPropertyName("libelleProduit")]
  public string ProductLabel { get; set; }

  /// <summary>
  /// Collects the third.
  /// </summary>
  [JsonPropertyName("tiers")]
  public string Third { get; set; }

  /// <summary>
  /// Collects the type.
  /// </summary>
  [JsonPropertyName("type")]
  public CapitalShareTypeInfo Type { get; set; }

  /// <summary>
  /// Collects the initial amount.
  /// </summary>
  [JsonPropertyName("montantInitial")]
  public decimal InitialAmount { get; set; }

  /// <summary>
  /// Collects the real amount.
  /// </summary>
  [JsonPropertyName("montantReel")]
  public CapitalShareQuantityInfo RealAmount { get; set; }

  /// <summary>
  /// Collects the planned amount.
  /// </summary>
  [JsonPropertyName("montantPrevu")]
  public CapitalShareQuantityInfo PlannedAmount { get; set; }

  /// <summary>
  /// Collects the initial quantity.
  /// </summary>
  [JsonPropertyName("quantiteIni")]
  public decimal InitialQuantity { get; set; }

  /// <summary>
  /// Collects the real quantity.
  /// </summary>
  [JsonPropertyName("quantiteReelle")]
  public CapitalShareQuantityInfo RealQuantity { get; set; }

  /// <summary>
  /// Collects the planned quantity.
  /// </summary>
  [JsonPropertyName("quantitePrevue")]
  public CapitalShareQuantityInfo PlannedQuantity { get; set; }

  /// <summary>
  /// Collects the initial surface.
  /// </summary>
  [JsonPropertyName("surfaceIni")]
  public decimal InitialSurface { get; set; }

  /// <summary>
  /// Collects the real surface.
  /// </summary>
  [JsonPropertyName("surfaceReelles")]
  public CapitalShareQuantityInfo RealSurface { get; set; }

  /// <summary>
  /// Collects the planned surface.
  /// </summary>
  [JsonPropertyName("surfacesPrevues")]
  public CapitalShareQuantityInfo PlannedSurface { get; set; }

  /// <summary>
  /// Collects the initial benefit.
  /// </summary>
  [JsonPropertyName("prestationsIni")]
  public decimal InitialBenefit { get; set; }

  /// <summary>
  /// Collects the real benefit.
  /// </summary>
  [JsonPropertyName("prestationsReelles")]
  public CapitalShareQuantityInfo RealBenefit { get; set; }

  /// <summary>
  /// Collects the planned benefit.
  /// </summary>
  [JsonPropertyName("prestationsPrevues")]
  public CapitalShareQuantityInfo PlannedBenefit { get; set; }

  /// <summary>
  /// Collects the IDTs of the movements.
  /// </summary>
  [JsonPropertyName("idtsMouvements")]
  public IList<string> IdtsMovements { get; set; }
  #endregion
}
