/*
 * Writes a ProductInfo into a product entity. The entity from an UpdateMappingContext is modified
 * in place; otherwise a new one is created with its product code set. Strings pass through
 * MappingTools.HandleString, the product type, color and claim type enums are stored as
 * EnumHelper.Description text, and numbers and flags are copied directly.
 */
using CalreRex.Common.Tools.Common;
using CalreRex.Info.Model.Products;
using Id.Common.Mapping;
using Id.Common.Tools;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Products
{

  /// <summary>
  /// Représente la gestion des mapping pour les informations des produits.
  /// </summary>
  public class ProductInfoToData : Id.Common.Mapping.AbstractGenericMapper<ProductInfo, EntityTypes.pprorec>
  {
    protected override EntityTypes.pprorec DoTransformation(ProductInfo source, Id.Common.Mapping.IMappingContext context)
    {
      EntityTypes.pprorec result = null;
      // The product code is set only when the entity is created, so an update leaves the stored
      // code unchanged.
      if (context is UpdateMappingContext<EntityTypes.pprorec> updateContext)
      {
        result = updateContext.Data;
      } else
      {
        result = new EntityTypes.pprorec();
        result.CODDEN_DM = source.Code;
        result.QCREAT_XX = Utils.GetTrace();
      }

      result.LIBDEN_DM = MappingTools.HandleString(source.Label);
      result.LIBRED_DM = MappingTools.HandleString(source.ShortLabel);
      result.CODFAM_FD = MappingTools.HandleString(source.Family);
      // The enums are turned back into their text codes here; ProductDataToInfo reads these same
      // columns with EnumHelper.ToEnum.
      result.TYPDEN_DM = EnumHelper.Description(source.ProductType);
      result.CODRDT_RD = MappingTools.HandleString(source.Productivity);
      result.COUMOU_XX = EnumHelper.Description(source.Color);
      result.REVTYP_DM = EnumHelper.Description(source.ClaimType);
      result.REVLDR_DM = MappingTools.HandleString(source.ShortDenominationLabel);
      result.REVLIB_DM = MappingTools.HandleString(source.DenominationLabel);
      // The minimum and maximum claim percentages are copied as given, with no ordering or range
      // check.
      result.REVMIN_DM = source.MinimumPercentage;
      result.REVMAX_DM = source.MaximumPercentage;
      result.REVBLQ_DM = source.LockedClaim;
      result.REVEND_DM = source.IsClaimed;
      result.CODFRA_FR = MappingTools.HandleString(source.DefaultFraction);
      result.ACTIVE_XX = source.ActiveData;
      result.ORDRES_XX = source.Order;
      result.QCREAT_XX = MappingTools.HandleString(source.CreationTrace);
      result.QMODIF_XX = MappingTools.HandleString(source.ModificationTrace);
      return result;
    }
  }
}
