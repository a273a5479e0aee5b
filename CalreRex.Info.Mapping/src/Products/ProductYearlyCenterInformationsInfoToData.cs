/*
 * Writes ProductYearlyCenterInformations into a per-center yearly product entity, updating the
 * entity from an UpdateMappingContext or creating a new one.
 */
using CalreRex.Common.Tools.Common;
using CalreRex.Info.Model.Products;
using Id.Common.Mapping;
using Id.Common.Tools;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Products
{
  /// <summary>
  /// Représente la gestion des mapping pour les informations d'un produit sur une année pour une centrale.
  /// </summary>
  public class ProductYearlyCenterInformationsInfoToData : Id.Common.Mapping.AbstractGenericMapper<ProductYearlyCenterInformations, EntityTypes.pprovac>
  {
    protected override EntityTypes.pprovac DoTransformation(ProductYearlyCenterInformations source, Id.Common.Mapping.IMappingContext context)
    {
      EntityTypes.pprovac result = null;
      // Product code, year and center are set only when the entity is new, so an update never
      // changes them.
      if (context is UpdateMappingContext<EntityTypes.pprovac> updateContext)
      {
        result = updateContext.Data;
      }
      else
      {
        result = new EntityTypes.pprovac();
        result.CODDEN_DM = source.ProductCode;
        result.ANNEEV_XX = source.Year;
        result.CODCEN_CN = source.Center;
      }

      // A null Rebeches or Mud object writes 0.0 to every column it covers. For example, with Mud
      // null and Rebeches holding 10, 20 and 5, the entity gets 10, 20 and 5, and 0.0 for the mud
      // marc percentage.
      result.PRBMIN_XX = source.Rebeches?.MinimumPercent ?? 0.0;
      result.PRBMAX_XX = source.Rebeches?.MaximumPercent ?? 0.0;
      result.PRCREB_XX = source.Rebeches?.MarcPercent ?? 0.0;

      result.PRCBRB_XX = source.Mud?.MarcPercent ?? 0.0;

      return result;
    }
  }
}
