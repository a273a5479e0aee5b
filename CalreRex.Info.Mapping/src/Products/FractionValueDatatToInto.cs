/*
 * Copies a fraction value row into a new FractionValueInfo: fraction code, fraction type code and
 * value, with no conversion and without reading the mapping context.
 */
using CalreRex.Info.Model.Products;
using Id.Common.Mapping;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Products
{
  /// <summary>
  /// Représente le mapping des données des valeurs de fractions.
  /// </summary>
  public class FractionValueDatatToInto : AbstractGenericMapper<EntityTypes.pfraval, FractionValueInfo>
  {
    protected override FractionValueInfo DoTransformation(EntityTypes.pfraval source, IMappingContext context)
    {
      return new FractionValueInfo()
      {
        FractionCode = source.CODFRA_FR,
        FractionTypeCode = source.CODTFR_TF,
        Value = source.VALFRA_FR
      };
    }

  }
}
