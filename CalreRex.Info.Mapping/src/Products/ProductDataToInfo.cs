/*
 * Maps a product row to a ProductInfo. Codes, labels, claim percentages, flags and traces are
 * copied directly, and the product type, color and claim type codes become enums through
 * EnumHelper. The context is not read, and each call returns a new object.
 */
using CalreRex.Info.Model.Products;
using Id.Common.Tools;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Products
{
  /// <summary>
  /// Représente la gestion des mappings pour les produits.
  /// </summary>
  public class ProductDataToInfo : Id.Common.Mapping.AbstractGenericMapper<EntityTypes.pprorec, ProductInfo>
  {
    protected override ProductInfo DoTransformation(EntityTypes.pprorec source, Id.Common.Mapping.IMappingContext context)
    {
      // ProductInfoToData writes these three enum fields back through EnumHelper.Description, so
      // changing one of those enums affects both mapping directions.
      return new ProductInfo()
      {
        Code = source.CODDEN_DM,
        Label = source.LIBDEN_DM,
        ShortLabel = source.LIBRED_DM,
        Family = source.CODFAM_FD,
        ProductType = EnumHelper.ToEnum<ProductType>(source.TYPDEN_DM),
        Productivity = source.CODRDT_RD,
        Color = EnumHelper.ToEnum<ProductColor>(source.COUMOU_XX),
        ClaimType = EnumHelper.ToEnum<ClaimType>(source.REVTYP_DM),
        ShortDenominationLabel = source.REVLDR_DM,
        DenominationLabel = source.REVLIB_DM,
        MinimumPercentage = source.REVMIN_DM,
        MaximumPercentage = source.REVMAX_DM,
        LockedClaim = source.REVBLQ_DM,
        IsClaimed = source.REVEND_DM,
        DefaultFraction = source.CODFRA_FR,
        ActiveData = source.ACTIVE_XX,
        Order = source.ORDRES_XX,
        CreationTrace = source.QCREAT_XX,
        ModificationTrace = source.QMODIF_XX
      };
    }
  }
}
