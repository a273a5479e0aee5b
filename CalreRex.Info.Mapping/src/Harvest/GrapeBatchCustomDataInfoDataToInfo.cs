using CalreRex.Info.Mapping.Base;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Harvest
{
  /// <summary>
  /// Représente la gestion des mapping pour les informations des données personnalisées de lots.
  /// </summary>
  public class GrapeBatchCustomDataInfoDataToInfo : AbstractTabficDataToInfo<GrapeBatchCustomDataInfo>
  {
    #region Méthodes de mapping

    /// <summary>
    /// No extra fields: the base class AbstractTabficDataToInfo handles all the mapping of these
    /// custom data.
    /// </summary>
    protected override void HandleSpecificFields(EntityTypes.ptabfic source, GrapeBatchCustomDataInfo result, IMappingContext context)
    {
      
    }

    #endregion
  }
}
