/*
 * Copies an appellation row into a new RankingInfo: code, labels, classifying fields, exceeding
 * value, grouping, active flag, order and both traces. Nothing is converted, and the mapping
 * context is not read.
 */
using CalreRex.Info.Model.Products;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Products
{
  /// <summary>
  /// Représente la gestion des mappings pour les appellations.
  /// </summary>
  public class RankingDataToInfo : Id.Common.Mapping.AbstractGenericMapper<EntityTypes.pappell, RankingInfo>
  {
    protected override RankingInfo DoTransformation(EntityTypes.pappell source, Id.Common.Mapping.IMappingContext context)
    {
      // Each call returns a separate object built only from the source row.
      return new RankingInfo()
      {
        Code = source.CODAPP_AP,
        Label = source.LIBAPP_AP,
        ShortLabel = source.LIBRED_AP,
        Classifying = source.CLASSM_AP,
        ClassifyingType = source.TYPAPP_AP,
        Exceeding = source.DEPASS_AP,
        RankingGrouping = source.REGAPP_AP,
        ActiveData = source.ACTIVE_XX,
        Order = source.ORDRES_XX,
        CreationTrace = source.QCREAT_XX,
        ModificationTrace = source.QMODIF_XX
      };
    }
  }
}
