using CalreRex.Info.Model.Parameters;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Parameters
{
  /// <summary>
  /// Représente la gestion des mapping pour les informations d'un paramètre application.
  /// </summary>
  public class ParameterDataToInfo : Id.Common.Mapping.AbstractGenericMapper<EntityTypes.ppargen, ParameterInfo>
  {
    /// <summary>
    /// Copies one application parameter as a code and value pair, with no type conversion;
    /// interpreting the value is left to the caller.
    /// </summary>
    protected override ParameterInfo DoTransformation(EntityTypes.ppargen source, Id.Common.Mapping.IMappingContext context)
    {
      return new ParameterInfo()
      {
        Parameter = source.CODPAR_PG,
        Value = source.VALEUR_PG
      };
    }
  }
}
