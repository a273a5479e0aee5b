using CalreRex.Info.Model.Base;
using System;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

public class ImportedDeliveryInfo
{
  #region Constructor
  /// <summary>
  /// Every string column may stay null; no member is initialized by the constructor.
  /// </summary>
  public ImportedDeliveryInfo()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties - Identifier
  /// <summary>
  /// Collects the identifier.
  /// </summary>
  public string Identifier { get; set; }

  /// <summary>
  /// Collects the year.
  /// </summary>
  public string HarvestYear { get; set; }

  /// <summary>
  /// Collects the center.
  /// </summary>
  public string CenterCode { get; set; }

  /// <summary>
  /// Collects the harvester.
  /// </summary>
  public string Harvester { get; set; }
  #endregion

  #region Properties - Weighing
  /// <summary>
  /// Collects the line type.
  /// </summary>
  public string LineType { get; set; }

  /// <summary>
  /// Collects the rebeche's type.
  /// </summary>
  public string RebechType { get; set; }

  /// <summary>
  /// Collects the weighed grape variety.
  /// </summary>
  public string WeighedGrapeVariety { get; set; }

  /// <summary>
  /// Collects the weighed product.
  /// </summary>
  public string WeighedProduct { get; set; }

  /// <summary>
  /// Collects the weighed ranking.
  /// </summary>
  public string WeighedRanking { get; set; }

  /// <summary>
  /// Collects the weighed recipient.
  /// </summary>
  public string WeighedRecipient { get; set; }

  /// <summary>
  /// Collects the location.
  /// </summary>
  public string Location { get; set; }

  /// <summary>
  /// Collects the unblocking's code.
  /// </summary>
  public string UnblockingCode { get; set; }

  /// <summary>
  /// Collects the contract's year.
  /// </summary>
  public string ContractYear { get; set; }

  /// <summary>
  /// Collects the contract's company.
  /// </summary>
  public string ContractCompany { get; set; }

  /// <summary>
  /// Collects the contract's number.
  /// </summary>
  public string ContractNumber { get; set; }

  /// <summary>
  /// Collects the contract's index.
  /// </summary>
  public string ContractIndex { get; set; }

  /// <summary>
  /// Collects the 1st custom data.
  /// </summary>
  public string CustomData1 { get; set; }

  /// <summary>
  /// Collects the 2nd custom data.
  /// </summary>
  public string CustomData2 { get; set; }

  /// <summary>
  /// Collects the 3rd custom data.
  /// </summary>
  public string CustomData3 { get; set; }

  /// <summary>
  /// Collects the 4th custom data.
  /// </summary>
  public string CustomData4 { get; set; }

  /// <summary>
  /// Collects the 5th custom data.
  /// </summary>
  public string CustomData5 { get; set; }

  /// <summary>
  /// Collects the payment region.
  /// </summary>
  public string PaymentRegion { get; set; }
  #endregion

  #region Properties - Lot
  /// <summary>
  /// Collects the batch's product.
  /// </summary>
  public string BatchProduct { get; set; }

  /// <summary>
  /// Collects the batch's grape variety.
  /// </summary>
  public string BatchGrapeVariety { get; set; }
  #endregion

  #region Properties - Duty surface
  /// <summary>
  /// Collects the duty surface's identifier.
  /// </summary>
  public string DutySurfaceIdentifier { get; set; }

  /// <summary>
  /// Collects the duty surface's town.
  /// </summary>
  public string DutySurfaceTown { get; set; }

  /// <summary>
  /// Collects the duty surface's grape variety.
  /// </summary>
  public string DutySurfaceGrapeVariety { get; set; }

  /// <summary>
  /// Collects the duty surface's 1st custom data.
  /// </summary>
  public string DutySurfaceCustomData1 { get; set; }

  /// <summary>
  /// Collects the duty surface's 2nd custom data.
  /// </summary>
  public string DutySurfaceCustomData2 { get; set; }

  /// <summary>
  /// Collects the duty surface's 3rd custom data.
  /// </summary>
  public string DutySurfaceCustomData3 { get; set; }

  /// <summary>
  /// Collects the duty surface's 4th custom data.
  /// </summary>
  public string DutySurfaceCustomData4 { get; set; }

  /// <summary>
  /// Collects the duty surface's 5th custom data.
  /// </summary>
  public string DutySurfaceCustomData5 { get; set; }

  /// <summary>
  /// Collects the duty surface's commitment rule.
  /// </summary>
  public string DutySurfaceCommitmentRule { get; set; }

  /// <summary>
  /// Collects the duty surface's sharing mode.
  /// </summary>
  public string DutySurfaceSharingMode { get; set; }

  /// <summary>
  /// Collects the duty surface's sharing third.
  /// </summary>
  public string DutySurfaceSharingThird { get; set; }

  /// <summary>
  /// Collects the duty surface's external reference.
  /// </summary>
  public string DutySurfaceExternalReference { get; set; }

  /// <summary>
  /// Collects the duty surface's external reference second.
  /// </summary>
  public string DutySurfaceExternalReference2 { get; set; }
  #endregion

  #region Properties - Harvest surface
  /// <summary>
  /// Collects the harvest surface's identifier.
  /// </summary>
  public string HarvestSurfaceIdentifier { get; set; }

  /// <summary>
  /// Collects the harvest surface's town.
  /// </summary>
  public string HarvestSurfaceTown { get; set; }

  /// <summary>
  /// Collects the harvest surface's grape variety.
  /// </summary>
  public string HarvestSurfaceGrapeVariety { get; set; }

  /// <summary>
  /// Collects the harvest surface's sharing mode.
  /// </summary>
  public string HarvestSurfaceSharingMode { get; set; }

  /// <summary>
  /// Collects the harvest surface's sharing third.
  /// </summary>
  public string HarvestSurfaceSharingThird { get; set; }

  /// <summary>
  /// Collects the harvest surface's 1st custom data.
  /// </summary>
  public string HarvestSurfaceCustomData1 { get; set; }

  /// <summary>
  /// Collects the harvest surface's 2nd custom data.
  /// </summary>
  public string HarvestSurfaceCustomData2 { get; set; }

  /// <summary>
  /// Collects the harvest surface's 3rd custom data.
  /// </summary>
  public string HarvestSurfaceCustomData3 { get; set; }

  /// <summary>
  /// Collects the harvest surface's 4th custom data.
  /// </summary>
  public string HarvestSurfaceCustomData4 { get; set; }

  /// <summary>
  /// Collects the harvest surface's 5th custom data.
  /// </summary>
  public string HarvestSurfaceCustomData5 { get; set; }

  /// <summary>
  /// Collects the harvest surface's external reference.
  /// </summary>
  public string HarvestSurfaceExternalReference { get; set; }

  /// <summary>
  /// Collects the harvest surface's external reference second.
  /// </summary>
  public string HarvestSurfaceExternalReference2 { get; set; }
  #endregion

  #region Properties - Declaration
  /// <summary>
  /// Collects the indicator of not in declaration.
  /// </summary>
  public bool NotInDeclaration { get; set; }

  /// <summary>
  /// Collects the quality's criterion 01.
  /// </summary>
  public string QualityCriterion01 { get; set; }

  /// <summary>
  /// Collects the quality's criterion 02.
  /// </summary>
  public string QualityCriterion02 { get; set; }

  /// <summary>
  /// Collects the quality's criterion 03.
  /// </summary>
  public string QualityCriterion03 { get; set; }

  /// <summary>
  /// Collects the quality's criterion 04.
  /// </summary>
  public string QualityCriterion04 { get; set; }

  /// <summary>
  /// Collects the quality's criterion 05.
  /// </summary>
  public string QualityCriterion05 { get; set; }

  /// <summary>
  /// Collects the quality's criterion 06.
  /// </summary>
  public string QualityCriterion06 { get; set; }

  /// <summary>
  /// Collects the quality's criterion 07.
  /// </summary>
  public string QualityCriterion07 { get; set; }

  /// <summary>
  /// Collects the quality's criterion 08.
  /// </summary>
  public string QualityCriterion08 { get; set; }

  /// <summary>
  /// Collects the quality's criterion 09.
  /// </summary>
  public string QualityCriterion09 { get; set; }

  /// <summary>
  /// Collects the quality's criterion 10.
  /// </summary>
  public string QualityCriterion10 { get; set; }

  /// <summary>
  /// Collects the delivery date.
  /// </summary>
  public DateTime? DeliveryDate { get; set; }

  /// <summary>
  /// Collects the article.
  /// </summary>
  public string Article { get; set; }

  /// <summary>
  /// Collects the quantity.
  /// </summary>
  public double? Quantity { get; set; }

  /// <summary>
  /// Collects the 1st complementary quantity.
  /// </summary>
  public double? AdditionalQuantity1 { get; set; }

  /// <summary>
  /// Collects the 2nd complementary quantity.
  /// </summary>
  public double? AdditionalQuantity2 { get; set; }

  /// <summary>
  /// Collects the 3rd complementary quantity.
  /// </summary>
  public double? AdditionalQuantity3 { get; set; }

  /// <summary>
  /// Collects the 4th complementary quantity.
  /// </summary>
  public double? AdditionalQuantity4 { get; set; }

  /// <summary>
  /// Collects the 5th complementary quantity.
  /// </summary>
  public double? AdditionalQuantity5 { get; set; }

  /// <summary>
  /// Collects the declaration's product.
  /// </summary>
  public string DeclarationProduct { get; set; }

  /// <summary>
  /// Collects the gross volume.
  /// </summary>
  public double? GrossVolume { get; set; }

  /// <summary>
  /// Collects the net volume.
  /// </summary>
  public double? NetVolume { get; set; }

  /// <summary>
  /// Collects the price.
  /// </summary>
  public double? PriceHt { get; set; }

  /// <summary>
  /// Collects the previous delivery's identifier.
  /// </summary>
  public string PreviousDeliveryIdentifier { get; set; }

  /// <summary>
  /// Collects the transfer number.
  /// </summary>
  public uint TransfertNumber { get; set; }

  /// <summary>
  /// Collects the operation code.
  /// </summary>
  public string OperationCode { get; set; }

  /// <summary>
  /// Collects the physical location.
  /// </summary>
  public string PhysicalLocation { get; set; }

  /// <summary>
  /// Collects the batch's number.
  /// </summary>
  public string BatchNumber { get; set; }

  /// <summary>
  /// Collects the mark's number.
  /// </summary>
  public string MarcNumber { get; set; }

  /// <summary>
  /// Collects the press.
  /// </summary>
  public string Press { get; set; }
  #endregion

  #region Properties - Additional
  /// <summary>
  /// Collects the active data.
  /// </summary>
  public bool ActiveData { get; set; }

  /// <summary>
  /// Collects the creation trace.
  /// </summary>
  public string CreationTrace { get; set; }

  /// <summary>
  /// Collects the modification trace.
  /// </summary>
  public string ModificationTrace { get; set; }

  /// <summary>
  /// Collects the indicator of valid in final.
  /// </summary>
  public bool ValidInFinal { get; set; }

  /// <summary>
  /// Collects the final delivery's identifier.
  /// </summary>
  public string FinalDeliveryIdentifier { get; set; }

  /// <summary>
  /// Collects the origin's identifier.
  /// </summary>
  public string OriginIdentifier { get; set; }
  #endregion
}
