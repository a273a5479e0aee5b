/*
 * Lists the criteria for breaking palette weighings into groups, passed to
 * IWeighingPaletteManager.GetWeighingBreaks.
 */
using System.Runtime.Serialization;

namespace CalreRex.Data.Entities.Manager.Harvest.Weighing;

public enum WeighingPaletteBreakCriterion
{
    [EnumMember(Value = "Livreur")]
    Harvester,
    [EnumMember(Value = "CepagePese")]
    WeighedGrapeVariety,
    [EnumMember(Value = "PaletteCueillette")]
    PaletteIdentifier,
    /// <summary>
    /// From here on, members carry no EnumMember value, unlike the first three.
    /// </summary>
    Client,
    Zipcode,
    Type,
    External
}
