/*
 * Maps a product's yearly row to ProductYearlyInformations by regrouping flat columns into nested
 * settings objects. These hold the real and vinification extraction kilos and liters, the degree
 * and weight bounds, and the rebeches and mud percentage bounds. The declaration kind code becomes
 * a DeclarationKind enum through EnumHelper; the other values are copied unchanged, and the
 * context is not read.
 */
using CalreRex.Info.Model.Products;
using Id.Common.Tools;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Products
{
  /// <summary>
  /// Représente la gestion des mapping pour les informations d'un produit sur une année.
  /// </summary>
  public class ProductYearlyInformationsDataToInfo : Id.Common.Mapping.AbstractGenericMapper<EntityTypes.pprovaa, ProductYearlyInformations>
  {
    protected override ProductYearlyInformations DoTransformation(EntityTypes.pprovaa source, Id.Common.Mapping.IMappingContext context)
    {
      // Every nested settings object is created whatever the column values are, so no group in the
      // returned info is null. ProductYearlyInformationsInfoToData falls back to zero only when a
      // group is null.
      return new ProductYearlyInformations()
      {
        ProductCode = source.CODDEN_DM,
        Year = source.ANNEEV_XX,
        MaximumProductivity = source.RDTBUT_XX,
        RealExtractionSettings = new ExtractionSettings()
        {
          Kilos = source.RDTJKG_XX,
          Liters = source.RDTJLT_XX
        },
        VinificationExtractionSettings = new ExtractionSettings()
        {
          Kilos = source.RDTVKG_XX,
          Liters = source.RDTVLT_XX
        },
        GrossNetVolumeCoefficient = source.HLCNET_XX,
        Degree = new DegreeSettings()
        {
          Minimum = source.DEGMIN_XX,
          Maximum = source.DEGMAX_XX
        },
        Weight = new WeightSettings()
        {
          Minimum = source.PDSMIN_XX,
          Maximum = source.PDSMAX_XX
        },
        Rebeches = new RebechesSettings()
        {
          MinimumPercent = source.PRBMIN_XX,
          MaximumPercent = source.PRBMAX_XX
        },
        Mud = new MudSettings()
        {
          MinimumPercent = source.PBBMIN_XX,
          MaximumPercent = source.PBBMAX_XX
        },
        Lies = source.PRCLIE_XX,
        LockedClaim = source.REVBLQ_XX,
        DeclarationKind = EnumHelper.ToEnum<DeclarationKind>(source.TYPEDR_XX)
      };
    }
  }
}
