/*
 * Writes a FractionValueInfo into a fraction value entity, either updating the entity carried by
 * an UpdateMappingContext or creating a new one.
 */
using CalreRex.Info.Model.Products;
using Id.Common.Mapping;


using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Products
{
  /// <summary>
  /// Représente le mapping des informations des valeurs de fractions.
  /// </summary>
  public class FractionValueInfoToData : AbstractGenericMapper<FractionValueInfo, EntityTypes.pfraval>
  {
    protected override EntityTypes.pfraval DoTransformation(FractionValueInfo source, IMappingContext context)
    {
      EntityTypes.pfraval result = null;
      if (context is UpdateMappingContext<EntityTypes.pfraval> updateContext)
      {
        result = updateContext.Data;
      }
      else
      {
        result = new EntityTypes.pfraval();
      }

      // The fraction code and type code are overwritten on update as well as on creation, so an
      // update can change them.
      result.CODFRA_FR = source.FractionCode;
      result.CODTFR_TF = source.FractionTypeCode;
      result.VALFRA_FR = source.Value;

      return result;
    }
  }
}
