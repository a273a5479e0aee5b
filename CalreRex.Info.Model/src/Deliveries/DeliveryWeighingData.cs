using CalreRex.Info.Model.Base;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Weighing part of a submitted delivery; every nested object is optional and stays null when its
/// key is absent from the JSON.
/// </summary>
public class DeliveryWeighingData
{
  #region Classes
  /// <summary>
  /// Ranking flags for the weighing; both booleans default to false when omitted, which cannot be
  /// told apart from an explicit false.
  /// </summary>
  public class RankingIdentifier
  {
    #region Constructor
    public RankingIdentifier()
    {
      // Nothing to initialize
    }

    #endregion Constructor

    #region Properties
    /// <summary>
    /// Collects the indicator of PLC delivery.
    /// </summary>
    [JsonPropertyName("plc")]
    public bool Plc { get; set; }

    /// <summary>
    /// Collects the indicator of Reserve delivery.
    /// </summary>
    [JsonPropertyName("reserve")]
    public bool Reserve { get; set; }

    /// <summary>
    /// Collects the internal code of the destinatary.
    /// </summary>
    [JsonPropertyName("codeInterne")]
    public string InternalCode { get; set; }
    #endregion
  }

  /// <summary>
  /// Recipient of the weighed grapes; CafType is nullable while BuyingType is not, so an absent
  /// "typeAr" silently becomes C, the first enum member.
  /// </summary>
  public class RecipientIdentifier
  {
    #region Constructor
    public RecipientIdentifier()
    {
      // Nothing to initialize
    }
    #endregion

    #region Nested types
    /// <summary>
    /// Defines the type of buying cooperative of the recipient.
    /// </summary>
    public enum RecipientBuyingType
    {
      /// <summary>
      /// Indicates a cooperative.
      /// </summary>
      [Description("C")]
      C,

      /// <summary>
      /// Indicates a company cooperative.
      /// </summary>
      [Description("V")]
      V,
    }

    /// <summary>
    /// Defines the type of CAF of the recipient.
    /// </summary>
    public enum RecipientCafType
    {
      /// <summary>
      /// Indicates a production CAF.
      /// </summary>
      [Description("C")]
      C,

      /// <summary>
      /// Indicates an industry CAF.
      /// </summary>
      [Description("I")]
      I,

      /// <summary>
      /// Indicates a sales CAF.
      /// </summary>
      [Description("S")]
      S,
    }
    #endregion Nested types

    #region Properties
    /// <summary>
    /// Collects the reference number.
    /// </summary>
    [JsonPropertyName("numReference")]
    public string ReferenceType { get; set; }

    /// <summary>
    /// Collects the type of CAF.
    /// </summary>
    [JsonPropertyName("typeCaf")]
    public RecipientCafType? CafType { get; set; }

    /// <summary>
    /// Collects the type of buying cooperative.
    /// </summary>
    [JsonPropertyName("typeAr")]
    public RecipientBuyingType BuyingType { get; set; }

    /// <summary>
    /// Collects the internal code of the recipient.
    /// </summary>
    [JsonPropertyName("codeInterne")]
    public string InternalCode { get; set; }
    #endregion
  }
  #endregion

  #region Constructor
  /// <summary>
  /// Grape variety and product reuse the shared identifier types, so their JSON shape follows
  /// BaseIdentifier.
  /// </summary>
  public DeliveryWeighingData()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the weighed grape variety.
  /// </summary>
  [JsonPropertyName("cepage")]
  public GrapeIdentifier GrapeVariety { get; set; }

  /// <summary>
  /// Collects the weighed product.
  /// </summary>
  [JsonPropertyName("produit")]
  public ProductIdentifier Product { get; set; }

  /// <summary>
  /// Collects the weighed ranking.
  /// </summary>
  [JsonPropertyName("classement")]
  public RankingIdentifier Ranking { get; set; }

  /// <summary>
  /// Collects the weighed recipient.
  /// </summary>
  [JsonPropertyName("destinataire")]
  public RecipientIdentifier Recipient { get; set; }
  #endregion
}
