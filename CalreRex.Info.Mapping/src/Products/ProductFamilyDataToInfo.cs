/*
 * Copies a product family row into a new ProductFamilyInfo field by field: code, labels,
 * productivity code, active flag, order, and creation and modification traces. It does no
 * conversion and does not read the mapping context.
 */
using CalreRex.Info.Model.Products;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Products
{
  /// <summary>
  /// Représente la gestion des mappings pour les familles de produits.
  /// </summary>
  public class ProductFamilyDataToInfo : Id.Common.Mapping.AbstractGenericMapper<EntityTypes.pfampro, ProductFamilyInfo>
  {
    protected override ProductFamilyInfo DoTransformation(EntityTypes.pfampro source, Id.Common.Mapping.IMappingContext context)
    {
      return new ProductFamilyInfo()
      {
        Code = source.CODFAM_FD,
        Label = source.LIBFAM_FD,
        ShortLabel = source.LIBRED_FD,
        Productivity = source.CODRDT_RD,
        ActiveData = source.ACTIVE_XX,
        Order = source.ORDRES_XX,
        CreationTrace = source.QCREAT_XX,
        ModificationTrace = source.QMODIF_XX
      };
    }
  }
}
