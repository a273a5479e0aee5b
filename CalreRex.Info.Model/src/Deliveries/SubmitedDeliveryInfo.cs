using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.Products;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Class to parse submitted delivery's data.
/// </summary>
public class SubmitedDeliveryInfo
{
  #region Constructor
  /// <summary>
  /// One submitted delivery in the exchange body. CustomData, Criteria and AdditionalQuantities are
  /// arrays of any length, while the import form has fixed numbered columns for them. The date is a
  /// string with no format enforced here. Quantity is nullable but GrossVolume, NetVolume and Price
  /// are not, so an omitted volume or price reads as 0. Region carries JsonIgnore, so it never
  /// comes from or goes to JSON and must be set in code. Both surfaces reuse SurfaceIdentifier.
  /// </summary>
  public SubmitedDeliveryInfo() :
    base()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the identifier.
  /// </summary>
  [JsonPropertyName("identifiant")]
  public string Identifier { get; set; }

  /// <summary>
  /// Collects the year.
  /// </summary>
  [JsonPropertyName("annee")]
  public string Year { get; set; }

  /// <summary>
  /// Collects the line type.
  /// </summary>
  [JsonPropertyName("typeLigne")]
  public DeliveryLineType? LineType { get; set; }

  /// <summary>
  /// Collects the rebeche type.
  /// </summary>
  [JsonPropertyName("typeRebeche")]
  public ProductType? RebecheType { get; set; }

  /// <summary>
  /// Collects the delivery's custom data.
  /// </summary>
  [JsonPropertyName("particularites")]
  public string[] CustomData { get; set; }

  /// <summary>
  /// Collects the delivery's date.
  /// </summary>
  [JsonPropertyName("dateApport")]
  public string DeliveyDate { get; set; }

  /// <summary>
  /// Collects the delivery's criteria.
  /// </summary>
  [JsonPropertyName("criteres")]
  public string[] Criteria { get; set; }

  /// <summary>
  /// Collects the delivery's quantity.
  /// </summary>
  [JsonPropertyName("quantite")]
  public double? Quantity { get; set; }

  /// <summary>
  /// Collects the delivery's additional quantities.
  /// </summary>
  [JsonPropertyName("quantitesComplementaires")]
  public double?[] AdditionalQuantities { get; set; }

  /// <summary>
  /// Collects the gross volume.
  /// </summary>
  [JsonPropertyName("volumeBrut")]
  public double GrossVolume { get; set; }

  /// <summary>
  /// Collects the net volume.
  /// </summary>
  [JsonPropertyName("volumeNet")]
  public double NetVolume { get; set; }

  /// <summary>
  /// Collects the price.
  /// </summary>
  [JsonPropertyName("prix")]
  public double Price { get; set; }

  /// <summary>
  /// Collects the contract.
  /// </summary>
  [JsonPropertyName("contrat")]
  public Contract Contract { get; set; }

  /// <summary>
  /// Collects the weighing data.
  /// </summary>
  [JsonPropertyName("donneesPesees")]
  public DeliveryWeighingData WeighingData { get; set; }

  /// <summary>
  /// Collects the batch data.
  /// </summary>
  [JsonPropertyName("donneesLot")]
  public DeliveryBatchData BatchData { get; set; }

  /// <summary>
  /// Collects the declarative data.
  /// </summary>
  [JsonPropertyName("donneesDeclaration")]
  public DeliveryDeclarativeData DeclarativeData { get; set; }

  /// <summary>
  /// Collects the duty surface.
  /// </summary>
  [JsonPropertyName("surfaceDroit")]
  public SurfaceIdentifier DutySurface { get; set; }

  /// <summary>
  /// Collects the harvest surface.
  /// </summary>
  [JsonPropertyName("surfaceCueillette")]
  public SurfaceIdentifier HarvestSurface { get; set; }

  /// <summary>
  /// Collects the center.
  /// </summary>
  [JsonPropertyName("centre")]
  public CenterIdentifier Center { get; set; }

  /// <summary>
  /// Collects the harvester.
  /// </summary>
  [JsonPropertyName("livreur")]
  public HarvesterIdentifier Harvester { get; set; }

  /// <summary>
  /// Collects the region.
  /// </summary>
  [JsonIgnore]
  public string Region { get; set; }
  #endregion
}
