using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Info.Model.Harvest;
using Id.Common.Mapping;

using EntityType = CalreRex.Data.Entities.Manager.Harvest.Weighing.DailyWeighingMonitoring;

namespace CalreRex.Info.Mapping.Harvest
{
  /// <summary>
  /// Représente la gestion des mapping pour les informations des statistiques de pesées journalières.
  /// </summary>
  public class DailyWeighingMonitoringDataToInfo : Id.Common.Mapping.AbstractGenericMapper<EntityType, DailyWeighingMonitoringInfo>
  {
    /// <summary>
    /// Maps one daily weighing statistic as a day with its weight and its number of breaks.
    /// </summary>
    protected override DailyWeighingMonitoringInfo DoTransformation(EntityType source, IMappingContext context)
    {
      return new DailyWeighingMonitoringInfo()
      {
        Date = source.Day,
        Weight = source.Weight,
        Breaks = source.Breaks
      };
    }
  }
}
