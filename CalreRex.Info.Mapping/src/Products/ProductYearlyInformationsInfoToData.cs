/*
 * Flattens ProductYearlyInformations back into a yearly product entity, doing the reverse of
 * ProductYearlyInformationsDataToInfo. The entity from an UpdateMappingContext is modified in
 * place; otherwise a new entity is created with its product code and year.
 */
using CalreRex.Common.Tools.Common;
using CalreRex.Info.Model.Products;
using Id.Common.Mapping;
using Id.Common.Tools;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Products
{
  /// <summary>
  /// Représente la gestion des mapping pour les informations d'un produit sur une année.
  /// </summary>
  public class ProductYearlyInformationsInfoToData : Id.Common.Mapping.AbstractGenericMapper<ProductYearlyInformations, EntityTypes.pprovaa>
  {
    protected override EntityTypes.pprovaa DoTransformation(ProductYearlyInformations source, Id.Common.Mapping.IMappingContext context)
    {
      EntityTypes.pprovaa result = null;
      // Product code and year are set only on creation, so an update leaves them as stored.
      if (context is UpdateMappingContext<EntityTypes.pprovaa> updateContext)
      {
        result = updateContext.Data;
      }
      else
      {
        result = new EntityTypes.pprovaa();
        result.CODDEN_DM = source.ProductCode;
        result.ANNEEV_XX = source.Year;
      }

      result.RDTBUT_XX = source.MaximumProductivity;
      // Each missing nested group writes zero to all of its columns. For example, with Degree
      // null, both DEGMIN_XX and DEGMAX_XX become 0.0, even if the entity held other values before
      // the update.
      result.RDTJKG_XX = source.RealExtractionSettings?.Kilos ?? 0;
      result.RDTJLT_XX = source.RealExtractionSettings?.Liters ?? 0;
      result.RDTVKG_XX = source.VinificationExtractionSettings?.Kilos ?? 0;
      result.RDTVLT_XX = source.VinificationExtractionSettings?.Liters ?? 0;
      result.HLCNET_XX = source.GrossNetVolumeCoefficient;
      result.DEGMIN_XX = source.Degree?.Minimum ?? 0.0;
      result.DEGMAX_XX = source.Degree?.Maximum ?? 0.0;
      result.PDSMIN_XX = source.Weight?.Minimum ?? 0.0;
      result.PDSMAX_XX = source.Weight?.Maximum ?? 0.0;
      result.PRBMIN_XX = source.Rebeches?.MinimumPercent ?? 0.0;
      result.PRBMAX_XX = source.Rebeches?.MaximumPercent ?? 0.0;
      result.PBBMIN_XX = source.Mud?.MinimumPercent ?? 0.0;
      result.PBBMAX_XX = source.Mud?.MaximumPercent ?? 0.0;
      result.PRCLIE_XX = source.Lies;
      result.REVBLQ_XX = source.LockedClaim;
      // The declaration kind is stored as its EnumHelper.Description text, which the data-to-info
      // mapper turns back into an enum with EnumHelper.ToEnum.
      result.TYPEDR_XX = EnumHelper.Description(source.DeclarationKind);

      return result;
    }
  }
}
