/*
 * Maps a product's yearly per-center row to ProductYearlyCenterInformations. The rebeches minimum,
 * maximum and marc percentages are grouped into a CenterRebechesSettings, and the mud marc
 * percentage goes into a CenterMudSettings.
 */
using CalreRex.Info.Model.Products;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Products
{
  /// <summary>
  /// Représente la gestion des mapping pour les informations pour une centrale des produits sur une année.
  /// </summary>
  public class ProductYearlyCenterInformationsDataToInfo : Id.Common.Mapping.AbstractGenericMapper<EntityTypes.pprovac, ProductYearlyCenterInformations>
  {
    protected override ProductYearlyCenterInformations DoTransformation(EntityTypes.pprovac source, Id.Common.Mapping.IMappingContext context)
    {
      // Both nested settings objects are always created, whatever the column values are, so they
      // are never null in the result.
      return new ProductYearlyCenterInformations()
      {
        ProductCode = source.CODDEN_DM,
        Center = source.CODCEN_CN,
        Year = source.ANNEEV_XX,
        Rebeches = new CenterRebechesSettings()
        {
          MinimumPercent = source.PRBMIN_XX,
          MaximumPercent = source.PRBMAX_XX,
          MarcPercent = source.PRCREB_XX
        },
        Mud = new CenterMudSettings()
        {
          MarcPercent = source.PRCBRB_XX
        }
        
      };
    }
  }
}
