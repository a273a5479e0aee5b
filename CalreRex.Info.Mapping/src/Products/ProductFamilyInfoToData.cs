/*
 * Writes a ProductFamilyInfo into a product family entity, reusing the entity from an
 * UpdateMappingContext when one is given and otherwise creating a new entity.
 */
using CalreRex.Common.Tools.Common;
using CalreRex.Info.Model.Products;
using Id.Common.Mapping;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Products
{
  /// <summary>
  /// Représente la gestion des mapping pour les informations des familles de produits.
  /// </summary>
  public class ProductFamilyInfoToData : Id.Common.Mapping.AbstractGenericMapper<ProductFamilyInfo, EntityTypes.pfampro>
  {
    protected override EntityTypes.pfampro DoTransformation(ProductFamilyInfo source, Id.Common.Mapping.IMappingContext context)
    {
      EntityTypes.pfampro result = null;
      // The family code and creation trace are set only for a new entity, so an update keeps the
      // stored code and creation trace.
      if (context is UpdateMappingContext<EntityTypes.pfampro> updateContext)
      {
        result = updateContext.Data;
      }
      else
      {
        result = new EntityTypes.pfampro();
        result.CODFAM_FD = source.Code;
        result.QCREAT_XX = Utils.GetTrace();
      }

      result.LIBFAM_FD = MappingTools.HandleString(source.Label);
      result.LIBRED_FD = MappingTools.HandleString(source.ShortLabel);
      result.ACTIVE_XX = source.ActiveData;
      result.ORDRES_XX = source.Order;
      // The modification trace is refreshed from Utils.GetTrace on every call, whether the entity
      // is new or updated, and the info's own trace values are not read.
      result.QMODIF_XX = Utils.GetTrace();

      return result;
    }
  }
}
