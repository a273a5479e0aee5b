/*
 * Lists the criteria used to break surface duties into groups, each carrying an EnumMember value
 * that gives its serialized name.
 */
using System.Runtime.Serialization;

namespace CalreRex.Data.Entities.Manager.Harvest.Weighing;

public enum BreakCriterion
{
    /// <summary>
    /// EnumMember.Value replaces the member name for serializers that honour it, so Town is written
    /// as "Commune" while its numeric value stays 0.
    /// </summary>
    [EnumMember(Value = "Commune")]
    Town,
    [EnumMember(Value = "Cepage")]
    GrapeVariety,
    [EnumMember(Value = "FamilleProduit")]
    ProductFamily,
    [EnumMember(Value = "Produit")]
    Product,
    [EnumMember(Value = "CentrePesee")]
    WeighingCenter,
    [EnumMember(Value = "RegleEngagement")]
    CommitmentRule,
    [EnumMember(Value = "IdentSurface")]
    SurfaceIdentifier,
    [EnumMember(Value = "NumeroParcelle")]
    ParcelNumber,
    /// <summary>
    /// The five CustomData members map to numbered names, CustomData1 to "Particularite1" through
    /// CustomData5 to "Particularite5".
    /// </summary>
    [EnumMember(Value = "Particularite1")]
    CustomData1,
    [EnumMember(Value = "Particularite2")]
    CustomData2,
    [EnumMember(Value = "Particularite3")]
    CustomData3,
    [EnumMember(Value = "Particularite4")]
    CustomData4,
    [EnumMember(Value = "Particularite5")]
    CustomData5
}
